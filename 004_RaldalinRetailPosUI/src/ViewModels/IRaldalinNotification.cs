/*
 * Extends Prism's interaction notification with a settable integer Time value.
 */
using Prism.Interactivity.InteractionRequest;

namespace Raldalin.RetailPos.UI.ViewModels
{
    public interface IRaldalinNotification : INotification
    {
        int Time { get; set; }
    }
}
