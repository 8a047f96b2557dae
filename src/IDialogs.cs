/*
 * Pairs a chat id with the ordering value from its chat position, for ordering chat lists.
 */
using Telegram.Td.Api;

namespace TelegramWrapper.Model
{
    public class IDialogs
    {
        public IDialogs(long chatsID, ChatPosition position)
        {
            ChatsID = chatsID;
            Position = position.Order;
        }

        public long Position { get; }
        public long ChatsID { get; }
    }
}
