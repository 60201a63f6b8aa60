/*
 * Wraps a multi-frame image and hands out copies of its frames, stepping through them in order on
 * each GetNextFrame call and keeping only the frame index between calls.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace LIS.Express.Helpers
{
  public class AnimatedGifImageHelper
  {
    Image gifImage;
    FrameDimension dimension;
    int frameCount;
    int currentFrame = -1;

    public AnimatedGifImageHelper(Image image)
    {
      gifImage = image;
      dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
      frameCount = gifImage.GetFrameCount(dimension);
    }

    public Image GetFrame(int index)
    {
      var res = gifImage.SelectActiveFrame(dimension, index);
      return gifImage.Clone() as Image;
    }

    public Image GetNextFrame()
    {
      currentFrame++;
      // Wraps back to frame 0 after the last one; with 3 frames the calls return frames 0, 1, 2,
      // 0.
      if ((currentFrame >= frameCount) || (currentFrame < 1))
        currentFrame = 0;
      return GetFrame(currentFrame);
    }
  }
}
