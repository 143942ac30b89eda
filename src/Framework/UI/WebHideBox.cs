namespace Ixlelin.Framework.UI
{
    /// <summary>A box the form carries without showing it, when its STAGEU_STATUS is HIDDEN.</summary>
    public class WebHideBox : AComponent
    {
    }
}
