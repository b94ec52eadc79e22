/*
 * Integration tests for the custom content processors: each imports a file from the example
 * folder, runs the named processor through MonoGame's PipelineManager and inspects the object it
 * returns. Process builds the manager in a throwaway work folder, and FindExample finds the
 * example folder by walking up from the test binaries. Pixels and AssertNear read back texture
 * results, and ColorFormat and ColorFormatStraightAlpha supply parameters that fix the pixel
 * format. Process changes the current directory, so every test depends on that process-wide state.
 */
using System;
using System.IO;
using System.Linq;
using CustomModelEffectPipeline;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
using MonoGame.Framework.Content.Pipeline.Builder;
using Xunit;

namespace CustomModelEffectPipeline.Tests
{
    /// <summary>
    /// Runs each processor on the example's inputs through MonoGame's PipelineManager, as the
    /// content builder does, from the example folder (ShipMaterialProcessor reads
    /// Shaders/ShipEffect.fx relative to the current directory).
    /// </summary>
    public class ProcessorTests
    {
        static object Process(string source, string importer, string processor, OpaqueDataDictionary parameters = null)
        {
            string example = FindExample();
            Directory.SetCurrentDirectory(example);
            // A unique folder per call keeps the intermediate and output files of separate runs
            // apart; the finally block removes it even when processing throws.
            string work = Path.Combine(Path.GetTempPath(), "pipeline-tests-" + Guid.NewGuid().ToString("N"));
            // RethrowExceptions lets a processor's exception reach the caller, which the refusal
            // test relies on.
            var manager = new PipelineManager(example, Path.Combine(work, "bin"), Path.Combine(work, "obj"))
            {
                Platform = TargetPlatform.DesktopVK,
                Profile = Microsoft.Xna.Framework.Graphics.GraphicsProfile.HiDef,
                RethrowExceptions = true,
            };
            // Registers the processors' assembly so the manager can find them by the names passed
            // in.
            manager.AddAssembly(typeof(ShipModelProcessor).Assembly.Location);
            var buildEvent = new PipelineBuildEvent
            {
                SourceFile = Path.Combine(example, source),
                DestFile = Path.Combine(work, "bin", Path.ChangeExtension(source, ".xnb")),
                Importer = importer,
                Processor = processor,
                Parameters = parameters ?? new OpaqueDataDictionary(),
            };
            try
            {
                return manager.ProcessContent(buildEvent);
            }
            finally
            {
                if (Directory.Exists(work))
                    Directory.Delete(work, true);
            }
        }

        static string FindExample()
        {
            // Starts at the test binaries and climbs one parent at a time, so the tests work at
            // any build output depth below the folder that holds 001_CustomModelEffectPipeline.
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string candidate = Path.Combine(dir.FullName, "001_CustomModelEffectPipeline", "example");
                if (Directory.Exists(candidate))
                    return candidate;
            }
            throw new DirectoryNotFoundException("001_CustomModelEffectPipeline/example");
        }

        /// <summary>
        /// Takes the first face's first mip level; the cast holds only when the TextureFormat
        /// parameter gives Color pixels.
        /// </summary>
        static PixelBitmapContent<Color> Pixels(object content) =>
            (PixelBitmapContent<Color>)((TextureContent)content).Faces[0][0];

        static OpaqueDataDictionary ColorFormat() => new OpaqueDataDictionary { { "TextureFormat", "Color" } };

        /// <summary>
        /// With PremultiplyAlpha off, the RGB stays 255 instead of being scaled by alpha, so the
        /// exact colour checks below hold.
        /// </summary>
        static OpaqueDataDictionary ColorFormatStraightAlpha() => new OpaqueDataDictionary
        {
            { "TextureFormat", "Color" },
            { "PremultiplyAlpha", false },
        };

        [Fact]
        public void Height2NormalProcessor_MakesNormalsFromRedHeights_WrappingAtTheEdges()
        {
            // heightmap.png: 4x4 grey, every row 0, 51, 102, 153 (heights 0, .2, .4, .6).
            var normals = Pixels(Process("heightmap.png", "TextureImporter", "Height2NormalProcessor", ColorFormat()));

            Assert.Equal(4, normals.Width);
            // x = 1: right .4, left 0, so the normal leans to -x: about (-0.37, 0, 0.93).
            AssertNear(new Color(80, 128, 246, 255), normals.GetPixel(1, 2));
            // x = 0 wraps its left neighbour to x = 3 (.6): right - left = -.4, leaning to +x.
            AssertNear(new Color(175, 128, 246, 255), normals.GetPixel(0, 0));
            // x = 3 wraps its right neighbour to x = 0 (0): right - left = -.4 as well.
            AssertNear(new Color(175, 128, 246, 255), normals.GetPixel(3, 3));
        }

        [Fact]
        public void AlphaTextureContentProcessor_TakesAlphaFromTheBrightestChannel_AndPaintsWhite()
        {
            // alpha.png: (10, 200, 50), black, pure red, (40, 40, 120).
            var map = Pixels(Process("alpha.png", "TextureImporter", "AlphaTextureContentProcessor", ColorFormatStraightAlpha()));

            // (10, 200, 50) has 200 as its largest channel, black gives 0, pure red gives 255 and
            // (40, 40, 120) gives 120.
            Assert.Equal(new Color(255, 255, 255, 200), map.GetPixel(0, 0));
            Assert.Equal(new Color(255, 255, 255, 0), map.GetPixel(1, 0));
            Assert.Equal(new Color(255, 255, 255, 255), map.GetPixel(0, 1));
            Assert.Equal(new Color(255, 255, 255, 120), map.GetPixel(1, 1));
        }

        [Fact]
        public void ShipModelProcessor_GivesEveryMaterialShipEffect_TexturedOnesTheirDiffuseTexture()
        {
            var model = (ModelContent)Process("ship.obj", "FbxImporter", "ShipModelProcessor");

            var materials = model.Meshes.SelectMany(m => m.MeshParts).Select(p => (EffectMaterialContent)p.Material).ToList();
            Assert.Equal(2, materials.Count);
            Assert.All(materials, m => Assert.EndsWith("ShipEffect.fx", m.Effect.Filename));
            // Assert.Single with a predicate also proves that exactly one material is textured.
            var hull = Assert.Single(materials, m => m.Textures.ContainsKey("DiffuseTexture"));
            // The processor built the .mtl's ship.png as the texture's own asset.
            Assert.EndsWith("ship_0.xnb", hull.Textures["DiffuseTexture"].Filename);
            Assert.Equal(true, hull.OpaqueData["TextureEnabled"]);
            var cockpit = Assert.Single(materials, m => !m.Textures.ContainsKey("DiffuseTexture"));
            Assert.False(cockpit.OpaqueData.ContainsKey("TextureEnabled"));
        }

        [Fact]
        public void ShipMaterialProcessor_RefusesAMaterialThatIsNotBasicMaterialContent()
        {
            // OpenAssetImporter brings the .mtl in as plain MaterialContent, which the cast rejects.
            var error = Record.Exception(() => Process("ship.obj", "OpenAssetImporter", "ShipModelProcessor"));

            // GetBaseException unwraps any exception the pipeline wrapped around the cast failure;
            // if nothing was thrown, error is null and the check fails.
            Assert.IsType<InvalidCastException>(error?.GetBaseException());
        }

        static void AssertNear(Color expected, Color actual)
        {
            // A tolerance of 1 on each colour channel absorbs rounding in the normal computation,
            // while alpha must match exactly.
            Assert.True(Math.Abs(expected.R - actual.R) <= 1 && Math.Abs(expected.G - actual.G) <= 1
                && Math.Abs(expected.B - actual.B) <= 1 && expected.A == actual.A, $"expected {expected}, got {actual}");
        }
    }
}
