/*
 * Converts TDLib messages and edit updates into a flat message model that carries text or caption,
 * a picture id and inline callback buttons. FromMessage reads the full message content, while
 * FromUpdateMessage builds a partial model from an edit update that carries only the id, chat,
 * date and buttons. Both flatten the inline keyboard rows into one array of callback buttons, each
 * tagged with the message id, and drop every other kind of button.
 */
using System.Collections.Generic;

using System.Linq;
using Telegram.Td.Api;

namespace TelegramWrapper.Model
{
    public class IMessage
    {
        public long ChatID { get; set; }
        public int  Date { get; set; }
        public int  EditDate { get; set; }
        /// <summary>
        /// Relies on PhotoID being -1 for text, for photos with no sizes, and for other content.
        /// </summary>
        public bool HasPicture => PhotoID != -1;
        public bool IsReply => ReplyToMsgID > 0;

        public long Id { get; set; }
        public bool IsEdit { get; set; }
        public string Message { get; set; }
        public int PhotoID { get; set; }
        public ReplyButtonTypeCallback[] ReplyMarkup { get; set; }
        public long   ReplyToMsgID { get; set; }
        public string AuthorSignature { get; set; }

        /// <summary>
        /// isEdit marks the result as an edit, and only then is EditDate copied; otherwise EditDate
        /// stays 0.
        /// </summary>
        public static IMessage FromMessage(Message message, bool isEdit = false)
        {
            // Null input gives null, whereas the IChat and IPhoto factories return empty objects.
            if (message == null) return null;

            IMessage iMessage = new IMessage();
            iMessage.IsEdit = isEdit;
            if(isEdit)
                iMessage.EditDate = message.EditDate;

            if (message.Content is MessageText messageText)
            {
                iMessage.Message = messageText.Text.Text;
                iMessage.PhotoID = -1;
            }
            else if (message.Content is MessagePhoto messagePhoto)
            {
                iMessage.Message = messagePhoto.Caption?.Text;

                // Message can have various qualities of photo, therefore get the last one
                // The last one usually has the best quality
                iMessage.PhotoID = messagePhoto.Photo?.Sizes?.LastOrDefault()?.Photo?.Id ?? -1;
            }
            else
                iMessage.PhotoID = -1;

            iMessage.Id = message.Id;
            iMessage.ReplyToMsgID   = message.ReplyToMessageId;
            iMessage.Date      = message.Date;
            iMessage.AuthorSignature = message.AuthorSignature;
            iMessage.ChatID = message.ChatId;

            // ReplyMarkup stays null when there is no inline keyboard, but becomes an empty array
            // when a keyboard has no callback buttons.
            if (message.ReplyMarkup is ReplyMarkupInlineKeyboard replyMarkup)
            {
                List<ReplyButtonTypeCallback> buttons = new List<ReplyButtonTypeCallback>();

                // Rows are read top to bottom and buttons left to right, so a 2x2 keyboard with
                // one non-callback button yields three entries in that order.
                foreach (var row in replyMarkup.Rows)
                foreach (var button in row)
                    if (button.Type is InlineKeyboardButtonTypeCallback callback)
                        buttons.Add(new ReplyButtonTypeCallback
                        {
                            Data        = callback.Data,
                            ReplyMarkup = button.Text,
                            MessageID   = message.Id
                        });
                iMessage.ReplyMarkup = buttons.ToArray();
            }
            return iMessage;
        }

        /// <summary>
        /// Date takes the edit time, and text and IsEdit are not filled, so callers get only the
        /// identity, chat, date and buttons.
        /// </summary>
        public static IMessage FromUpdateMessage(UpdateMessageEdited updateMessageEdited)
        {
            IMessage iMessage = new IMessage();
            iMessage.Id   = updateMessageEdited.MessageId;
            iMessage.Date = updateMessageEdited.EditDate;
            iMessage.ChatID  = updateMessageEdited.ChatId;
            
            if (updateMessageEdited.ReplyMarkup is ReplyMarkupInlineKeyboard replyMarkup)
            {
                List<ReplyButtonTypeCallback> buttons = new List<ReplyButtonTypeCallback>();

                foreach (var row in replyMarkup.Rows)
                    foreach (var button in row)
                        if (button.Type is InlineKeyboardButtonTypeCallback callback)
                            buttons.Add(new ReplyButtonTypeCallback
                            {
                                Data        = callback.Data,
                                ReplyMarkup = button.Text,
                                MessageID   = updateMessageEdited.MessageId
                            });
                iMessage.ReplyMarkup = buttons.ToArray();
            }

            return iMessage;
        }

        /// <summary>
        /// One callback button: Data is the payload to send back, ReplyMarkup holds the button's
        /// label text, and MessageID is the message carrying it.
        /// </summary>
        public class ReplyButtonTypeCallback
        {
            public byte[] Data { get; set; }
            public long MessageID { get; set; }
            public string ReplyMarkup { get; set; }
        }
    }
}
