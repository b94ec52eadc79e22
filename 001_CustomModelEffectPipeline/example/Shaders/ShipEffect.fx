// The effect ShipMaterialProcessor gives every ship material: the model's diffuse texture when
// TextureEnabled is set, plain white otherwise.
float4x4 World;
float4x4 View;
float4x4 Projection;
bool TextureEnabled;
Texture2D DiffuseTexture;
SamplerState DiffuseSampler;

struct VertexInput
{
    float4 Position : POSITION0;
    float2 TexCoord : TEXCOORD0;
};

struct VertexOutput
{
    float4 Position : SV_POSITION;
    float2 TexCoord : TEXCOORD0;
};

VertexOutput MainVS(VertexInput input)
{
    VertexOutput output;
    output.Position = mul(mul(mul(input.Position, World), View), Projection);
    output.TexCoord = input.TexCoord;
    return output;
}

float4 MainPS(VertexOutput input) : SV_TARGET0
{
    if (TextureEnabled)
        return DiffuseTexture.Sample(DiffuseSampler, input.TexCoord);
    return float4(1, 1, 1, 1);
}

technique Ship
{
    pass P0
    {
        VertexShader = compile vs_6_0 MainVS();
        PixelShader = compile ps_6_0 MainPS();
    }
}
