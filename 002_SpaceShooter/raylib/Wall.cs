using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>The defensive wall, a band along the bottom of the window; the game is lost when it falls to 0.</summary>
public class Wall
{
    private const float Height = 14f;

    private readonly int maxHP;
    private int hp;

    public bool IsDestroyed => hp <= 0;

    public Wall(int hp)
    {
        maxHP = hp;
        this.hp = hp;
    }

    public void TakeDamage(int amount) => hp = Math.Max(0, hp - amount);

    /// <summary>Heals a share of the full wall, rounded up, never past full.</summary>
    public void HealPercent(float percent) => hp = Math.Min(maxHP, hp + (int)MathF.Ceiling(maxHP * percent / 100f));

    public void FullRestore() => hp = maxHP;

    public Rectangle GetBounds() => new Rectangle(0, GetScreenHeight() - Height, GetScreenWidth(), Height);

    public void Draw(Texture2D? texture, bool isProtected, float timeLeft)
    {
        var bounds = GetBounds();
        if (texture != null)
            DrawTexturePro(texture.Value, new Rectangle(0, 0, texture.Value.Width, texture.Value.Height), bounds, Vector2.Zero, 0f, White);
        else
            DrawRectangleRec(bounds, DarkGray);
        DrawRectangle(0, (int)bounds.Y, (int)(bounds.Width * hp / maxHP), 4, hp * 3 > maxHP ? Green : Red);
        if (isProtected)
        {
            DrawRectangleLinesEx(bounds, 2f, Violet);
            DrawText($"{timeLeft:0.0}s", (int)(bounds.Width / 2) - 20, (int)bounds.Y - 22, 18, Violet);
        }
    }
}
