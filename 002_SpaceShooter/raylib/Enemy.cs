using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>A falling enemy; faster at higher levels through its speed multiplier.</summary>
public class Enemy
{
    private const float BaseSpeed = 120f;   // px per second
    private const float Size = 40f;

    private readonly float speed;

    public Vector2 Position { get; private set; }

    public Enemy(float x, float y, float speedMultiplier)
    {
        Position = new Vector2(x, y);
        speed = BaseSpeed * speedMultiplier;
    }

    public void Update() => Position += new Vector2(0f, speed * GetFrameTime());

    /// <summary>True once the enemy has passed the bottom of the window.</summary>
    public bool IsOffScreen() => Position.Y - Size / 2 > GetScreenHeight();

    public Rectangle GetBounds() => new Rectangle(Position.X - Size / 2, Position.Y - Size / 2, Size, Size);

    public void Draw(Texture2D? texture)
    {
        if (texture != null)
            DrawTexturePro(texture.Value, new Rectangle(0, 0, texture.Value.Width, texture.Value.Height), GetBounds(), Vector2.Zero, 0f, White);
        else
            DrawRectangleRec(GetBounds(), Maroon);
    }
}
