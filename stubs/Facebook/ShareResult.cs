// Stand-in for the Facebook SDK for Unity: the result a share hands to its callback. No post is
// ever made here, so PostId stays empty.
namespace Facebook.Unity
{
    public interface IShareResult
    {
        bool Cancelled { get; }

        string Error { get; }

        string PostId { get; }
    }

    internal class ShareResult : IShareResult
    {
        public ShareResult(string error)
        {
            Error = error;
        }

        public bool Cancelled
        {
            get { return false; }
        }

        public string Error { get; private set; }

        public string PostId
        {
            get { return null; }
        }
    }
}
