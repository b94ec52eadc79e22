/*
 * Turns a color texture into a white texture whose alpha comes from each pixel's brightest
 * channel. Process takes the first mip level of face zero and builds the new bitmap in
 * CreateAlphaChannel. It then wraps that bitmap in a fresh 2D texture and passes it to the base
 * texture processor.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using System.ComponentModel;
#endregion

namespace CustomModelProcessor
{
    /// <summary>
    /// Creates a transparency channel based on luminance.
    /// </summary>
    [ContentProcessor(DisplayName="SpaceProcessors.AlphaTextureContentProcessor")]
    public class AlphaTextureContentProcessor : TextureProcessor
    {
        #region ContentProcessor Members

        public override TextureContent Process(TextureContent input, ContentProcessorContext context)
        {
            // Only the top mip level of face zero is read, and it must already be Color pixels or
            // the cast throws.
            PixelBitmapContent<Color> map = (PixelBitmapContent<Color>)input.Faces[0][0];

            PixelBitmapContent<Color> shipMap = CreateAlphaChannel(map);
            Texture2DContent shipTexture = new Texture2DContent();
            shipTexture.Faces[0] = shipMap;

            base.Process(shipTexture, context);
            return shipTexture;

        }

        static PixelBitmapContent<Color> CreateAlphaChannel(PixelBitmapContent<Color> input)
        {
            //Modeled after this thread on XNA.net
            //http://forums.xna.com/thread/2888.aspx

            int width = input.Width;
            int height = input.Height;
            // The result goes to a new bitmap of the same size, leaving the input unchanged.
            PixelBitmapContent<Color> output = new PixelBitmapContent<Color>(width, height);


            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixel = input.GetPixel(x, y);

                    // Only the maximum of these three low bytes is used, so which byte holds which
                    // channel does not change the result.
                    byte b = (byte)(pixel.PackedValue & 0x000000FF);
                    byte g = (byte)((pixel.PackedValue & 0x0000FF00) >> 8);
                    byte r = (byte)((pixel.PackedValue & 0x00FF0000) >> 16);

                    // Example: bytes 40, 200 and 90 give 200.
                    byte data = Math.Max(Math.Max(b, g), r);

                    // The maximum goes into the alpha byte and the color bytes become 0xFF, so 200
                    // yields 0xC8FFFFFF. For 255 the int shift goes negative, but the uint cast
                    // still gives 0xFF000000.
                    pixel.PackedValue = (uint)(data << 24) + 0x00FFFFFF;

                    output.SetPixel(x, y, pixel);

                }
            }

            return output;
        }

        #endregion

    }

}
