/*
 * Describes one image posted with a merge, holding an action, the field it belongs to, its URL and
 * its content type as plain get/set properties.
 */
namespace Groupdocs.Web.UI.Assembly.Contracts
{
    public class PostedImage
    {
        private PostedImageAction _action;
        private string _field, _url, _contentType;

        public PostedImageAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public string Field
        {
            get { return _field; }
            set { _field = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }
    }
}
