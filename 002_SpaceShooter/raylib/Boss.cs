/*
 * A boss that slides sideways at a fixed speed, bounces off the window edges and takes damage down
 * to zero. Its health is 100 plus 20 per level, so at level 5 it starts with 200.
 */
using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>The boss of every fifth level: moves side to side, its health grows with the level.</summary>
public class Boss
{
    private const float Width = 120f, Height = 90f;
    private const float Speed = 150f;   // px per second
    private const int BaseHP = 100, HPPerLevel = 20;

    private float direction = 1f;

    public Vector2 Position { get; private set; }
    public int HP { get; private set; }
    public int MaxHP { get; }
    public string Name { get; }
    public bool IsDead => HP <= 0;

    public Boss(float x, float y, int level, string name)
    {
        Position = new Vector2(x, y);
        MaxHP = BaseHP + level * HPPerLevel;
        HP = MaxHP;
        Name = name;
    }

    public void TakeDamage(int amount) => HP = Math.Max(0, HP - amount);

    public void Update()
    {
        // The step is scaled by frame time: at 150 px per second and 60 fps it moves 2.5 px a
        // frame.
        float x = Position.X + direction * Speed * GetFrameTime();
        // The test is on the centre with half the width as margin, so the sprite stays fully
        // inside the window; on overshoot the direction flips and x is clamped back.
        if (x < Width / 2 || x > GetScreenWidth() - Width / 2)
        {
            direction = -direction;
            x = Math.Clamp(x, Width / 2, GetScreenWidth() - Width / 2);
        }
        Position = new Vector2(x, Position.Y);
    }

    public Rectangle GetBounds() => new Rectangle(Position.X - Width / 2, Position.Y - Height / 2, Width, Height);

    public void Draw(Texture2D? texture)
    {
        if (texture != null)
            DrawTexturePro(texture.Value, new Rectangle(0, 0, texture.Value.Width, texture.Value.Height), GetBounds(), Vector2.Zero, 0f, White);
        else
            DrawRectangleRec(GetBounds(), Purple);
    }
}
