using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>A shot: the player's climb (straight, or drifting sideways for the spread), the boss's fall toward the wall and the player.</summary>
public class Bullet
{
    private const float PlayerSpeed = 600f, BossSpeed = 300f;   // px per second
    private const float Width = 6f, Height = 14f;

    private Vector2 position;
    private readonly float driftX;

    public bool IsPlayerBullet { get; }

    public Bullet(Vector2 position, bool isPlayerBullet, float driftX = 0f)
    {
        this.position = position;
        IsPlayerBullet = isPlayerBullet;
        this.driftX = driftX;
    }

    public void Update()
    {
        float dt = GetFrameTime();
        position.X += driftX * dt;
        position.Y += (IsPlayerBullet ? -PlayerSpeed : BossSpeed) * dt;
    }

    public bool IsOffScreen() =>
        position.Y < -Height || position.Y > GetScreenHeight() + Height || position.X < -Width || position.X > GetScreenWidth() + Width;

    public Rectangle GetBounds() => new Rectangle(position.X - Width / 2, position.Y - Height / 2, Width, Height);

    public void Draw() => DrawRectangleRec(GetBounds(), IsPlayerBullet ? Yellow : Red);
}
