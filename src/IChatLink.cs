/*
 * Extends the chat model with invite-link data, filling it from TDLib invite-link info plus the
 * link text passed in.
 */
using System;
using Telegram.Td.Api;

namespace TelegramWrapper.Model
{
    public class IChatLink : IChat
    {
        public string InvitationLink { get; set; }
        public float  GlobalRating { get; set; }
        public int    UserRating { get; set; }
        public int    RatingCount  { get; set; }

        public static IChatLink FromChatInviteLink(ChatInviteLinkInfo chat, string invitationLink)
        {
            // The rating fields are not set here and stay at zero; chat must be non-null because
            // its members are read directly.
            return new IChatLink()
            {
                ChatId         = chat.ChatId,
                Title          = chat.Title,
                IsChannel      = chat.Type is ChatTypeSupergroup supergroup && supergroup.IsChannel,
                Photo          = IPhoto.FromFile(chat.Photo?.Small),
                InvitationLink = invitationLink,
            };
        }
    }
}
