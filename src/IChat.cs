/*
 * Builds a plain chat model from a TDLib chat, copying its id, title, small photo and a channel
 * flag.
 */
using System;
using System.Collections.Generic;
using Telegram.Td.Api;

namespace TelegramWrapper.Model
{
    public class IChat
    {
        public long ChatId { get; set; }
        public IPhoto Photo { get; set; }
        public bool   IsChannel { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Starts empty, and FromChat never adds to it.
        /// </summary>
        public HashSet<string> Authors { get; set; } = new HashSet<string>();

        public static IChat FromChat(Telegram.Td.Api.Chat chat)
        {
            IChat iChat = new IChat();
            // A null chat gives an empty model with id 0 and no title rather than null.
            if (chat == null) return iChat;

            iChat.ChatId = chat.Id;
            iChat.Title  = chat.Title;
            // Only channel supergroups count as channels; other groups and private chats give false.
            iChat.IsChannel = chat.Type is ChatTypeSupergroup supergroup && supergroup.IsChannel;
            iChat.Photo     = IPhoto.FromFile(chat.Photo?.Small);
            return iChat;
        }
    }
}
