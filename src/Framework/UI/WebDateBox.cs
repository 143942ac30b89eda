/*
 * A form field written as an HTML date input, otherwise as AComponent.
 */
namespace Ixlelin.Framework.UI
{
    public class WebDateBox : AComponent
    {
        protected override string InputType { get { return "date"; } }
    }
}
