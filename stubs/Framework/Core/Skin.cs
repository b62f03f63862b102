// Stand-in for the trading client's framework: the skin manager; missing art is a blank placeholder image.
using System.Drawing;

namespace O.Common.Skin
{
    public static partial class OSkinManager
    {
        public enum ImageSetEnum { None, 无, 状态图片_主力推选, ResPriceNum }

        public static Image GetImageByFileName(string fileName)
        {
            return new Bitmap(16, 16);
        }
    }
}
