#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
#endregion

namespace FrontierProcessors
{
    /// <summary>
    /// Generates a normal map from a heightmap
    /// </summary>
    [ContentProcessor(DisplayName = "SpaceProcessors.Height2NormalProcessor")]
    public class Height2NormalProcessor : TextureProcessor
    {
        /// <summary>
        /// Process a heightmap and return the normal map
        /// </summary>
        public override TextureContent Process(TextureContent input, ContentProcessorContext context)
        {
            //Get the bitmap off the decompressed heightmap
            PixelBitmapContent<Color> heightMap = (PixelBitmapContent<Color>)input.Faces[0][0];
            // Only the first mip level of the first face is read; the cast throws unless the input
            // is decoded to Color pixels.
            PixelBitmapContent<Color> normalMap = CreateNormalMap(heightMap);

            //Insert the normal map into the texture container...
            Texture2DContent output = new Texture2DContent();
            // The new texture holds only this single level, so any other faces or mips of the
            // input are dropped.
            output.Faces[0] = normalMap;

            //And compress it
            base.Process(output, context);

            return output;
        }

        private PixelBitmapContent<Color> CreateNormalMap(PixelBitmapContent<Color> input)
        {
            int width = input.Width;
            int height = input.Height;

            PixelBitmapContent<Color> output = new
             PixelBitmapContent<Color>(width, height);


            //Iterate over each pixel in the texture
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Heights come only from the red channel, scaled from 0..255 to 0..1, so the
                    // heightmap is expected to be grey.
                    float leftHeight,rightHeight,topHeight,bottomHeight;

                    // sample current pixel's neighbor's' height from the heightmap image.
					// use wrap-around sampling for boundary handling

                    if (x < width - 1) //On the right side of the image
                        rightHeight = input.GetPixel(x + 1, y).R / 255.0f;
                    else
                        rightHeight = input.GetPixel(0, y).R / 255.0f;

                    // Each edge samples the opposite edge, so the normal map tiles without seams
                    // when the heightmap itself tiles.
                    if (x > 0) //On the left side of the image
                        leftHeight = input.GetPixel(x - 1, y).R / 255.0f;
                    else
                        leftHeight = input.GetPixel(width-1, y).R / 255.0f;

                    if (y < height - 1) //Top of the image
                        topHeight = input.GetPixel(x, y + 1).R / 255.0f;
                    else
                        topHeight = input.GetPixel(x, 0).R / 255.0f;

                    if (y > 0)//Bottom of the image
                        bottomHeight = input.GetPixel(x, y - 1).R / 255.0f;
                    else
                        bottomHeight = input.GetPixel(x, height-1).R / 255.0f;


                    // construct vertex normal as the cross product of the two
					// triangle edge vectors

                    //Construct two vectors that define the normal
                    Vector3 v1 = new Vector3(1.0f, 0.0f, rightHeight - leftHeight);
                    // The cross product of these vectors is (-dx, -dy, 1). With right 0.6 and left
                    // 0.2, dx is 0.4, and the normalized normal is about (-0.37, 0, 0.93).
                    Vector3 v2 = new Vector3(0.0f, 1.0f, topHeight - bottomHeight);

                    //Use the cross product to solve for the normal
                    Vector3 normal = Vector3.Cross(v1, v2);
                    // Z is always 1 before normalizing, so the normal always points out of the
                    // surface and blue never drops below 0.5.
                    normal.Normalize();

                    //Convert (-1,1) to (0,1)
					// map from [-1,1] to [0,1] (remember pixel shaders can only work with
					// positive colors, the normals are converted back to [-1,1] in the shader.
                    normal.X = (normal.X + 1)/2.0f;
                    normal.Y = (normal.Y + 1)/2.0f;
                    // The example normal becomes about (0.31, 0.5, 0.96). A flat area gives (0.5,
                    // 0.5, 1).
                    normal.Z = (normal.Z + 1)/2.0f;

                    // The Vector3 constructor treats the components as 0..1 and uses full alpha.
                    output.SetPixel(x, y, new Color(normal));
                }
            }

            return output;
        }
    }
}
