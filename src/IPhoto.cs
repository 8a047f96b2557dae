/*
 * Wraps a TDLib file as a photo id and local path; a null file gives an empty photo with id 0.
 */
using Telegram.Td.Api;

namespace TelegramWrapper.Model
{
    public class IPhoto
    {
        public int ID { get; set; }
        public string LocalPath { get; set; }

        public static IPhoto FromFile(File file)
        {
            IPhoto photo = new IPhoto();
            if (file == null) return photo;

            photo.ID        = file.Id;
            photo.LocalPath = file.Local.Path;
            return photo;
        }
    }
}
