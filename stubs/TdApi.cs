// Stand-in for TDLib's .NET API, holding only the types and members that src/ reads.
namespace Telegram.Td.Api
{
    public class File
    {
        public int Id { get; set; }
        public LocalFile Local { get; set; }
    }

    public class LocalFile
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// Only the small file is declared here, while TDLib's ChatPhotoInfo also carries a big file.
    /// </summary>
    public class ChatPhotoInfo
    {
        public File Small { get; set; }
    }

    public class ChatType
    {
    }

    public class ChatTypeSupergroup : ChatType
    {
        public bool IsChannel { get; set; }
    }

    public class Chat
    {
        public long Id { get; set; }
        public string Title { get; set; }
        public ChatType Type { get; set; }
        public ChatPhotoInfo Photo { get; set; }
    }

    public class ChatInviteLinkInfo
    {
        public long ChatId { get; set; }
        public string Title { get; set; }
        public ChatType Type { get; set; }
        public ChatPhotoInfo Photo { get; set; }
    }

    public class ChatPosition
    {
        public long Order { get; set; }
    }

    public class FormattedText
    {
        public string Text { get; set; }
    }

    public class MessageContent
    {
    }

    public class MessageText : MessageContent
    {
        public FormattedText Text { get; set; }
    }

    public class MessagePhoto : MessageContent
    {
        public Photo Photo { get; set; }
        public FormattedText Caption { get; set; }
    }

    public class Photo
    {
        public PhotoSize[] Sizes { get; set; }
    }

    /// <summary>
    /// TDLib's PhotoSize also has a type label, width and height, but this stub keeps only the
    /// file.
    /// </summary>
    public class PhotoSize
    {
        public File Photo { get; set; }
    }

    public class ReplyMarkup
    {
    }

    public class ReplyMarkupInlineKeyboard : ReplyMarkup
    {
        public InlineKeyboardButton[][] Rows { get; set; }
    }

    public class InlineKeyboardButton
    {
        public string Text { get; set; }
        public InlineKeyboardButtonType Type { get; set; }
    }

    public class InlineKeyboardButtonType
    {
    }

    public class InlineKeyboardButtonTypeCallback : InlineKeyboardButtonType
    {
        public byte[] Data { get; set; }
    }

    public class Message
    {
        public long Id { get; set; }
        public long ChatId { get; set; }
        public int Date { get; set; }
        public int EditDate { get; set; }
        public long ReplyToMessageId { get; set; }
        public string AuthorSignature { get; set; }
        public MessageContent Content { get; set; }
        public ReplyMarkup ReplyMarkup { get; set; }
    }

    public class UpdateMessageEdited
    {
        public long ChatId { get; set; }
        public long MessageId { get; set; }
        public int EditDate { get; set; }
        public ReplyMarkup ReplyMarkup { get; set; }
    }
}
