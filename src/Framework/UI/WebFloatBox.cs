/*
 * A numeric field; step="any" lets the browser accept decimal values of any precision.
 */
namespace Ixlelin.Framework.UI
{
    public class WebFloatBox : AComponent
    {
        protected override string InputType { get { return "number"; } }

        protected override string Extra(bool editable)
        {
            return base.Extra(editable) + " step=\"any\"";
        }
    }
}
