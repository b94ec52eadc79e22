/*
 * Replaces each model material with one that uses the ship effect file. The model processor hands
 * every material to the material processor by name. That processor builds an effect material,
 * carries over any texture and lets the base class finish it.
 */
#region Using Statements
using System;
using System.IO;
using System.Text;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;
#endregion

namespace CustomModelEffectPipeline
{
    /// <summary>
    /// Model processor that converts every material through the ShipMaterialProcessor.
    /// </summary>
    [ContentProcessor]
    public class ShipModelProcessor : ModelProcessor
    {
        protected override MaterialContent ConvertMaterial(MaterialContent material, ContentProcessorContext context)
        {
            // The target processor is found by its class name string, so renaming
            // ShipMaterialProcessor would break this call.
            return context.Convert<MaterialContent, MaterialContent>(material, "ShipMaterialProcessor");
        }
    }

    [ContentProcessor]
    public class ShipMaterialProcessor : MaterialProcessor
    {
        public override MaterialContent Process(MaterialContent input, ContentProcessorContext context)
        {
            EffectMaterialContent material = new EffectMaterialContent();
            // GetFullPath resolves the relative path against the current directory at build time,
            // not against the source asset's folder.
            string effectPath = Path.GetFullPath("Shaders/ShipEffect.fx");
            material.Effect = new ExternalReference<EffectContent>(effectPath);

            // Any material type other than BasicMaterialContent throws InvalidCastException here.
            BasicMaterialContent basicMaterial = (BasicMaterialContent)input;
            if(basicMaterial.Texture != null)
            {
                material.Textures.Add("DiffuseTexture", basicMaterial.Texture);
                // Untextured materials get neither the texture nor this flag.
                material.OpaqueData.Add("TextureEnabled", true);
            }

            return base.Process(material, context);
        }
    }
}
