/*
 * Builds one channel chat and one text message with a single callback button from TDLib-shaped
 * objects. It passes them through the wrapper's FromChat and FromMessage converters and prints the
 * flattened fields to the console.
 */
using System;
using Telegram.Td.Api;
using TelegramWrapper.Model;

namespace Example
{
    /// <summary>
    /// Flattens one chat and one text message with a callback button, built from the stand-in's types.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            IChat chat = IChat.FromChat(new Chat
            {
                Id = 1001,
                Title = "Team news",
                Type = new ChatTypeSupergroup { IsChannel = true },
                Photo = new ChatPhotoInfo { Small = new File { Id = 5, Local = new LocalFile { Path = "photos/team.jpg" } } }
            });
            // The photo fields come from the chat's small file, so this prints id 5 and path
            // photos/team.jpg.
            Console.WriteLine($"Chat {chat.ChatId} '{chat.Title}', channel: {chat.IsChannel}, photo {chat.Photo.ID} at {chat.Photo.LocalPath}");

            IMessage message = IMessage.FromMessage(new Message
            {
                Id = 42,
                ChatId = chat.ChatId,
                Date = 1700000000,
                Content = new MessageText { Text = new FormattedText { Text = "Meeting at noon?" } },
                ReplyMarkup = new ReplyMarkupInlineKeyboard
                {
                    Rows = new[] { new[] { new InlineKeyboardButton { Text = "Yes", Type = new InlineKeyboardButtonTypeCallback { Data = new byte[] { 1 } } } } }
                }
            });
            // Date is printed as the plain integer passed in, 1700000000.
            Console.WriteLine($"Message {message.Id} in chat {message.ChatID} at {message.Date}: '{message.Message}', picture: {message.HasPicture}, reply: {message.IsReply}");
            // BitConverter.ToString prints each button's data as hex, so the single byte 1 shows
            // as 01.
            foreach (var button in message.ReplyMarkup)
                Console.WriteLine($"  button '{button.ReplyMarkup}' data {BitConverter.ToString(button.Data)} for message {button.MessageID}");
        }
    }
}
