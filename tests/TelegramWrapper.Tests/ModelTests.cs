/*
 * Xunit tests that build TDLib-shaped objects, pass them through the wrapper's static converters
 * and the IDialogs constructor, and assert on the flattened fields. Two shared helpers supply a
 * small chat photo and a mixed inline keyboard, and AssertButtons checks how that keyboard is
 * flattened. The cases cover null input, a missing photo, non-channel chat types and the edit
 * flag.
 */
using Telegram.Td.Api;
using TelegramWrapper.Model;
using Xunit;

namespace TelegramWrapper.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The tests expect Photo.ID and Photo.LocalPath to be read from this small file.
        /// </summary>
        private static ChatPhotoInfo SmallPhoto(int id, string path)
        {
            return new ChatPhotoInfo { Small = new File { Id = id, Local = new LocalFile { Path = path } } };
        }

        /// <summary>
        /// The first row holds Yes (data 1) and a Site button whose base type is not a callback.
        /// The second row holds No (data 2).
        /// </summary>
        private static ReplyMarkupInlineKeyboard Keyboard()
        {
            return new ReplyMarkupInlineKeyboard
            {
                Rows = new[]
                {
                    new[]
                    {
                        new InlineKeyboardButton { Text = "Yes", Type = new InlineKeyboardButtonTypeCallback { Data = new byte[] { 1 } } },
                        new InlineKeyboardButton { Text = "Site", Type = new InlineKeyboardButtonType() }
                    },
                    new[] { new InlineKeyboardButton { Text = "No", Type = new InlineKeyboardButtonTypeCallback { Data = new byte[] { 2 } } } }
                }
            };
        }

        /// <summary>
        /// The label array must equal exactly Yes, No, so the Site button must have been dropped
        /// and both rows merged in order. Each button must carry its byte data and the given
        /// messageId.
        /// </summary>
        private static void AssertButtons(IMessage.ReplyButtonTypeCallback[] buttons, long messageId)
        {
            Assert.Equal(new[] { "Yes", "No" }, System.Array.ConvertAll(buttons, b => b.ReplyMarkup));
            Assert.Equal(new byte[] { 1 }, buttons[0].Data);
            Assert.Equal(new byte[] { 2 }, buttons[1].Data);
            Assert.All(buttons, b => Assert.Equal(messageId, b.MessageID));
        }

        [Fact]
        public void FromChat_CopiesChatAndFlagsOnlyChannels()
        {
            IChat chat = IChat.FromChat(new Chat { Id = 7, Title = "News", Type = new ChatTypeSupergroup { IsChannel = true }, Photo = SmallPhoto(3, "/p.jpg") });
            Assert.Equal(7, chat.ChatId);
            Assert.Equal("News", chat.Title);
            Assert.True(chat.IsChannel);
            Assert.Equal(3, chat.Photo.ID);
            Assert.Equal("/p.jpg", chat.Photo.LocalPath);

            // With a base ChatType and no photo, IsChannel must be false. Photo must still be an
            // object, with id 0 and a null path.
            IChat group = IChat.FromChat(new Chat { Id = 8, Type = new ChatType() });
            Assert.False(group.IsChannel);
            Assert.NotNull(group.Photo);
            Assert.Equal(0, group.Photo.ID);
            Assert.Null(group.Photo.LocalPath);

            // A supergroup whose IsChannel is left false is not a channel either.
            Assert.False(IChat.FromChat(new Chat { Type = new ChatTypeSupergroup() }).IsChannel);

            // Null input still yields an object, with zero id and null title.
            IChat empty = IChat.FromChat(null);
            Assert.Equal(0, empty.ChatId);
            Assert.Null(empty.Title);
        }

        [Fact]
        public void FromChatInviteLink_CopiesChatAndLinkLeavingRatingsZero()
        {
            IChatLink link = IChatLink.FromChatInviteLink(
                new ChatInviteLinkInfo { ChatId = 5, Title = "Club", Type = new ChatTypeSupergroup { IsChannel = true }, Photo = SmallPhoto(4, "/c.jpg") },
                "invite-link");
            Assert.Equal(5, link.ChatId);
            Assert.Equal("Club", link.Title);
            Assert.True(link.IsChannel);
            Assert.Equal(4, link.Photo.ID);
            Assert.Equal("/c.jpg", link.Photo.LocalPath);
            Assert.Equal("invite-link", link.InvitationLink);
            // The invite info has no ratings, so all three must stay zero.
            Assert.Equal(0f, link.GlobalRating);
            Assert.Equal(0, link.UserRating);
            Assert.Equal(0, link.RatingCount);

            Assert.False(IChatLink.FromChatInviteLink(new ChatInviteLinkInfo { Type = new ChatTypeSupergroup() }, "group-link").IsChannel);
        }

        [Fact]
        public void Dialogs_KeepsChatIdAndOrder()
        {
            IDialogs dialogs = new IDialogs(9, new ChatPosition { Order = 42 });
            Assert.Equal(9, dialogs.ChatsID);
            Assert.Equal(42, dialogs.Position);
        }

        [Fact]
        public void FromMessage_FlattensTextPhotoAndCallbackButtons()
        {
            Message message = new Message
            {
                Id = 11, ChatId = 7, Date = 100, EditDate = 150, ReplyToMessageId = 10, AuthorSignature = "Ann",
                Content = new MessageText { Text = new FormattedText { Text = "hi" } },
                ReplyMarkup = Keyboard()
            };

            // Passing true sets IsEdit and copies EditDate 150. ReplyToMessageId 10 is expected to
            // make IsReply true.
            IMessage edited = IMessage.FromMessage(message, true);
            Assert.Equal("hi", edited.Message);
            // A text message has no picture, so PhotoID is -1.
            Assert.Equal(-1, edited.PhotoID);
            Assert.False(edited.HasPicture);
            Assert.True(edited.IsReply);
            Assert.Equal(100, edited.Date);
            Assert.Equal(7, edited.ChatID);
            Assert.Equal("Ann", edited.AuthorSignature);
            Assert.True(edited.IsEdit);
            Assert.Equal(150, edited.EditDate);
            AssertButtons(edited.ReplyMarkup, 11);

            // Without the flag, EditDate is 0 even though the source holds 150.
            Assert.Equal(0, IMessage.FromMessage(message).EditDate);

            // The expected PhotoID is 2, the file id of the last size. The caption becomes the
            // message text.
            PhotoSize[] sizes = { new PhotoSize { Photo = new File { Id = 1 } }, new PhotoSize { Photo = new File { Id = 2 } } };
            IMessage photo = IMessage.FromMessage(new Message
            {
                Content = new MessagePhoto { Photo = new Photo { Sizes = sizes }, Caption = new FormattedText { Text = "cat" } }
            });
            Assert.Equal("cat", photo.Message);
            Assert.Equal(2, photo.PhotoID);
            Assert.True(photo.HasPicture);

            // A photo with no Sizes array gives PhotoID -1 rather than an exception.
            IMessage noSizes = IMessage.FromMessage(new Message { Content = new MessagePhoto { Photo = new Photo() } });
            Assert.Equal(-1, noSizes.PhotoID);

            IMessage other = IMessage.FromMessage(new Message { Content = new MessageContent() });
            Assert.Null(other.Message);
            Assert.Equal(-1, other.PhotoID);
            Assert.False(other.HasPicture);

            // Unlike FromChat and FromFile, null input here gives null.
            Assert.Null(IMessage.FromMessage(null));
        }

        [Fact]
        public void FromUpdateMessage_UsesEditDateAndUpdateId()
        {
            // The update's EditDate 200 is expected in Date, and MessageId 12 in both Id and each
            // button's MessageID.
            IMessage update = IMessage.FromUpdateMessage(new UpdateMessageEdited { ChatId = 7, MessageId = 12, EditDate = 200, ReplyMarkup = Keyboard() });
            Assert.Equal(12, update.Id);
            Assert.Equal(7, update.ChatID);
            Assert.Equal(200, update.Date);
            AssertButtons(update.ReplyMarkup, 12);

            // An update with no ReplyMarkup gives a null button array, not an empty one.
            Assert.Null(IMessage.FromUpdateMessage(new UpdateMessageEdited { MessageId = 12 }).ReplyMarkup);
        }

        [Fact]
        public void FromFile_CopiesIdAndPath()
        {
            IPhoto photo = IPhoto.FromFile(new File { Id = 6, Local = new LocalFile { Path = "/f.jpg" } });
            Assert.Equal(6, photo.ID);
            Assert.Equal("/f.jpg", photo.LocalPath);

            // A null file still gives an object, with id 0 and a null path.
            IPhoto empty = IPhoto.FromFile(null);
            Assert.Equal(0, empty.ID);
            Assert.Null(empty.LocalPath);
        }
    }
}
