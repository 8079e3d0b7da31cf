/*
 * Holds a method name together with its parsed query parameters.
 */
using TorroMex.Rentera.Rc.Core.Ext;

namespace TorroMex.Rentera.Rc.Core.Model
{
	public class HybridData
	{
		public string Method
        {
            get;
            set;
        }
		public HttpValueCollection Parameters
        {
            get;
            set;
        }

        public int ParameterId
        {
            get
            {
                if (Parameters != null)
                {
                    // int.Parse throws unless the Id value is an integer string. Only a null
                    // Parameters gives 0.
                    return int.Parse(Parameters["Id"]);
                }

                return 0;
            }
        }
    }
}
