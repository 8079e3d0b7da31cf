/*
 * A Facebook user's id, name and token. IsValid is true only when Id is positive.
 */
namespace TorroMex.Rentera.Rc.Core.Model
{
    public class FacebookSummary
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string AccessToken { get; set; }

        public bool IsValid
        {
			get { return Id > 0; }
        }
    }
}
