/*
 * A drop that falls straight down at 90 px per second times its multiplier, so 1.5 gives 135. It
 * is drawn from a texture, or without one as a coloured circle.
 */
using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>A falling drop: WallHeal heals the wall where it lands and gives a reward when caught.</summary>
public class WeaponPickup
{
    public enum Type { WallHeal, Bomb, Barrier, Shield, RapidFire, Spread }

    private const float BaseSpeed = 90f;   // px per second
    private const float Size = 24f;

    private Vector2 position;
    private readonly float speed;

    public Type PickupType { get; }

    public WeaponPickup(float x, float y, Type type, float speedMultiplier)
    {
        position = new Vector2(x, y);
        PickupType = type;
        speed = BaseSpeed * speedMultiplier;
    }

    public void Update() => position.Y += speed * GetFrameTime();

    /// <summary>
    /// It counts as gone once its top edge has passed the bottom of the window.
    /// </summary>
    public bool IsOffScreen() => position.Y - Size / 2 > GetScreenHeight();

    public Rectangle GetBounds() => new Rectangle(position.X - Size / 2, position.Y - Size / 2, Size, Size);

    public void Draw(Texture2D? texture)
    {
        // Without a texture, WallHeal drops are lime and every other type is orange, so only
        // WallHeal can be told apart.
        if (texture != null)
            DrawTexturePro(texture.Value, new Rectangle(0, 0, texture.Value.Width, texture.Value.Height), GetBounds(), Vector2.Zero, 0f, White);
        else
            DrawCircleV(position, Size / 2, PickupType == Type.WallHeal ? Lime : Orange);
    }
}
