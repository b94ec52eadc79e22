/*
 * Models the player's ship as a center point with a fixed-size box. Update moves it sideways from
 * key input and counts down the fire and barrier timers each frame, and TryShoot relies on that
 * countdown to pace its shots. Upgrades change the cooldown or enable spread, while pickups grant
 * single-use bombs and barriers or stacking shield charges, which are spent through the TryUse and
 * Consume methods.
 */
using System.Numerics;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>The player's ship: moves along the bottom, fires, and holds the rewards of the pickups.</summary>
public class Player
{
    public enum WeaponUpgrade { Rapid, Spread }

    private const float Width = 48f, Height = 40f;
    private const float Speed = 420f;              // px per second
    private const float BaseFireCooldown = 0.3f;   // seconds between shots
    private const float MinFireCooldown = 0.1f;
    private const float RapidFactor = 0.75f;       // each rapid-fire upgrade shortens the cooldown
    private const float BarrierDuration = 2.0f;    // as long as the wall's protection
    private const float SpreadDrift = 220f;        // sideways speed of the two outer shots

    private Vector2 position;
    private float fireCooldown = BaseFireCooldown;
    private float fireTimer = 0f;
    private bool spread = false;
    private float barrierTimer = 0f;

    public bool HasBomb { get; private set; }
    public bool HasBarrier { get; private set; }
    public bool BarrierActive => barrierTimer > 0f;
    public int ShieldCount { get; private set; }

    public void SetPosition(float x, float y) => position = new Vector2(x, y);

    /// <summary>
    /// Position is the ship's center, so the box reaches half the width and height each way.
    /// </summary>
    public Rectangle GetBounds() => new Rectangle(position.X - Width / 2, position.Y - Height / 2, Width, Height);

    public void Update()
    {
        float dt = GetFrameTime();
        if (IsKeyDown(Settings.MoveLeft)) position.X -= Speed * dt;
        if (IsKeyDown(Settings.MoveRight)) position.X += Speed * dt;
        // Keeps the whole ship on screen. Timers may dip slightly below zero, and the > 0 checks
        // treat that as expired.
        position.X = Math.Clamp(position.X, Width / 2, GetScreenWidth() - Width / 2);
        if (fireTimer > 0f) fireTimer -= dt;
        if (barrierTimer > 0f) barrierTimer -= dt;
    }

    /// <summary>Fires while the trigger is held and the cooldown has run out; returns the new shots (none otherwise).</summary>
    public List<Bullet> TryShoot(bool triggerHeld)
    {
        var shots = new List<Bullet>();
        if (!triggerHeld || fireTimer > 0f) return shots;
        // Restarting the timer here is what limits the fire rate.
        fireTimer = fireCooldown;
        var muzzle = new Vector2(position.X, position.Y - Height / 2);
        shots.Add(new Bullet(muzzle, true));
        if (spread)
        {
            // The outer shots leave the same muzzle and drift left and right at equal speed.
            shots.Add(new Bullet(muzzle, true, -SpreadDrift));
            shots.Add(new Bullet(muzzle, true, SpreadDrift));
        }
        return shots;
    }

    public void ApplyWeaponUpgrade(WeaponUpgrade upgrade)
    {
        // Each rapid upgrade cuts the cooldown by 0.75 down to a floor: 0.3, 0.225, 0.169, 0.127,
        // then 0.1 from the fourth on. Spread is a flag, so repeats add nothing.
        if (upgrade == WeaponUpgrade.Rapid)
            fireCooldown = Math.Max(MinFireCooldown, fireCooldown * RapidFactor);
        else
            spread = true;
    }

    public void ApplyPickup(WeaponPickup.Type type)
    {
        // Bomb and barrier are flags, so a second pickup before use is lost, while shields stack.
        if (type == WeaponPickup.Type.Bomb) HasBomb = true;
        else if (type == WeaponPickup.Type.Barrier) HasBarrier = true;
        else if (type == WeaponPickup.Type.Shield) ShieldCount++;
    }

    public bool TryUseBomb()
    {
        if (!HasBomb) return false;
        HasBomb = false;
        return true;
    }

    public bool TryUseBarrier()
    {
        if (!HasBarrier) return false;
        HasBarrier = false;
        // BarrierActive stays true until Update counts this back down.
        barrierTimer = BarrierDuration;
        return true;
    }

    /// <summary>Spends one shield charge to absorb a hit; false when there is none.</summary>
    public bool ConsumeShield()
    {
        if (ShieldCount <= 0) return false;
        ShieldCount--;
        return true;
    }

    public void Draw(Texture2D? texture)
    {
        var bounds = GetBounds();
        // A texture is stretched over the bounds. Otherwise an upward-pointing triangle is drawn.
        if (texture != null)
            DrawTexturePro(texture.Value, new Rectangle(0, 0, texture.Value.Width, texture.Value.Height), bounds, Vector2.Zero, 0f, White);
        else
            DrawTriangle(new Vector2(position.X, bounds.Y), new Vector2(bounds.X, bounds.Y + Height), new Vector2(bounds.X + Width, bounds.Y + Height), SkyBlue);
        // The ring is violet while the barrier runs and sky blue when only shields remain.
        if (ShieldCount > 0 || BarrierActive)
            DrawCircleLines((int)position.X, (int)position.Y, Width * 0.75f, BarrierActive ? Violet : SkyBlue);
    }
}
