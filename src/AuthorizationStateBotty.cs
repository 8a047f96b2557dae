/*
 * Lists six authorization states: credential steps, then connected, error or closed.
 */
namespace TelegramWrapper.Model
{
    public enum AuthorizationStateBotty
    {
        PhoneNumber,
        Code,
        Password,
        Connected,
        Error,
        Closed
    }
}
