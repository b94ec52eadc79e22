/*
 * Plain data holders for the shooter's entities: ships, enemies, asteroids, mines, bullets,
 * particles and a lightning weapon. Each class keeps its texture, position, velocity, rotation,
 * timers and alive flags in public fields that callers read and write directly. Most constructors
 * only store the texture and derive a center point from its pixel size. GameObject also builds its
 * own death-smoke set and flame source rectangle, so those are ready as soon as it is constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SpaceShooter 
{
	/// <summary>
	/// Rock particle state; alive here is an int, not a bool as in the other classes, so callers
	/// compare it numerically.
	/// </summary>
	internal class RockParticles
	{
		public RockParticles(Texture2D loadedTexture)
		{
			this.rotation = 0f;
			// The texture must be non-null, because the next line reads its Width and Height and
			// would throw a NullReferenceException otherwise.
			this.sprite = loadedTexture;
			// Integer division, so an odd width of 33 gives a center x of 16, not 16.5.
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}
		public Texture2D sprite;
		public Vector2 velocity = new Vector2(0f, 0f);
		public float rotation;
		public float rotationSpeed;
		public Vector2 center;
		public Vector2 position;
		public float scale;
		public int alive;
		public int spriteType;
	}

	/// <summary>
	/// Unlike the other constructors, this one never sets center, so it stays at (0, 0) until a
	/// caller assigns it.
	/// </summary>
	internal class BGTrailers
	{
		public BGTrailers(Texture2D loadedTexture)
		{
			this.rotation = 0f;
			this.sprite = loadedTexture;
		}

		public Texture2D sprite;

		public Vector2 velocity = new Vector2(0f, 0f);

		public float rotation;

		public Vector2 center;

		public Vector2 position;

		public float scale;

		/// <summary>
		/// life and timeLeft both start at 10, so a fresh trailer begins with its full time left.
		/// </summary>
		public int life = 10;

		public int timeLeft = 10;

		public bool alive = false;
	}

	internal class GameObject
	{
		/// <summary>
		/// Builds five Smoke objects that all share smokeTexture and a 60 by 60 source rectangle at
		/// the texture's top-left, then stores the flame texture with a 40 by 40 source rectangle.
		/// </summary>
		public GameObject(Texture2D loadedTexture, Texture2D smokeTexture, Texture2D flameTexture)
		{
			this.smokeDeath = new Smoke[5];
			this.rotation = 0f;
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
			// The bound 5 must match the array length set above; a larger bound throws
			// IndexOutOfRangeException, and a smaller one leaves null entries in smokeDeath.
			for (int i = 0; i < 5; i++)
			{
				this.smokeDeath[i] = new Smoke();
				this.smokeDeath[i].texture = smokeTexture;
				this.smokeDeath[i].TextRect = new Rectangle(0, 0, 60, 60);
			}
			this.flame = flameTexture;
			this.flameTextRect = new Rectangle(0, 0, 40, 40);
		}

		public Texture2D sprite;

		public Vector2 velocity = new Vector2(0f, 0f);

		public float rotation;

		public Vector2 center;

		public Vector2 namePos;

		public Vector2 scorePos;

		public Vector2 teamPos;

		public Texture2D HealthBar;

		public Texture2D HealthBarBoundary;

		public Texture2D EnergyBar;

		public Texture2D EnergyBarBoundary;

		public Texture2D EnergyBoltTexture;

		public int maxHealth = 100;

		/// <summary>
		/// health starts equal to maxHealth, so a new object begins at full health, 100 of 100.
		/// </summary>
		public int health = 100;

		public bool almostDead;

		public bool alive = true;

		public int armorLevel = 1;

		public int forwardSpeed = 5;

		public int reverseSpeed = 2;

		public int engineLevel = 1;

		public int jumpPercent = 400;

		public int shieldPercent = 400;

		public int maxBullet = 3;

		public int weapon = 0;

		public int weaponLevel = 1;

		public int superWeapon = 0;

		public int rotationSpeed = 15;

		public bool canAttack = true;

		public int radialCanAttack = 0;

		public int spreadShotCanAttack = 0;

		public int maxRadialSpreadCanAttack = 15;

		public bool boostOn = false;

		public int boostSpeed = 5;

		public int maxBoost = 400;

		/// <summary>
		/// A 10 by 17 source rectangle at the texture origin, used for the boost graphic.
		/// </summary>
		public Rectangle boostRect = new Rectangle(0, 0, 10, 17);

		public int boostTimer = 100;

		public int LBOption = 3;

		public bool chosenEquipment = false;

		public string name = "Player n";

		public Smoke[] smokeDeath;

		public Texture2D flame;

		public Rectangle flameTextRect;

		public int flameTimer;

		public int invincible = 0;

		public int smokeAppearTimer = 60;

		public Vector2 jumpTargetPosition;

		public Vector2 jumpPosition;
	}


	internal class AlienWeak
	{
		/// <summary>
		/// Only the sprite and center are set; health and maxHealth start at 0 and alive at false,
		/// so a new alien is inactive until a caller fills these in.
		/// </summary>
		public AlienWeak(Texture2D loadedTexture)
		{
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public Texture2D sprite;

		public Vector2 center;

		public Vector2 target;

		public int targetChoice = 1;

		public double angle;

		public int distanceFromTarget;

		public int move = 0;

		public int health = 0;

		/// <summary>
		/// All three difficulty starting healths are currently 10.
		/// </summary>
		public int startMaxHealthEasy = 10;

		public int startMaxHealthNormal = 10;

		public int startMaxHealthHard = 10;

		public int maxHealth = 0;

		public Vector2 position;

		public float rotation;

		public bool alive = false;

		public int speed = 7;

		public Vector2 velocity = new Vector2(0f, 0f);

		public bool canAttack = true;

		/// <summary>
		/// startReloadTime, reloadTime and timeToReload all begin at 205, so the alien starts with
		/// the full reload time.
		/// </summary>
		public int startReloadTime = 205;

		public int reloadTime = 205;

		public int timeToReload = 205;

		/// <summary>
		/// An 84 by 84 frame at the texture's top-left.
		/// </summary>
		public Rectangle textureRect = new Rectangle(0, 0, 84, 84);

		public int textureTimer = 0;

		public bool hasTarget = false;

		public double intermediateAngle1;

		public double intermediateAngle2;

		public int timeToTurn = 180;

		public int angleNeedsToIncrease = 0;

		public int timeCanDecrease = 0;
	}

	internal class AsteroidMedium
	{
		public AsteroidMedium(Texture2D loadedTexture)
		{
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public float rotation;

		public float rotationSpeed;

		public Texture2D sprite;

		public Vector2 center;

		public Vector2 position;

		public Vector2 velocity;

		public float scale;

		/// <summary>
		/// health starts equal to maxHealth at 26.
		/// </summary>
		public int health = 26;

		public int maxHealth = 26;

		public bool alive = false;

		public int speed = 3;

		public Rectangle rectangle;

		public bool enteredScreen;
	}

	internal class Mines
	{
		public Mines(Texture2D loadedTexture)
		{
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public Texture2D sprite;

		public Vector2 center;

		public Rectangle collisionRect;

		public Vector2 position;

		/// <summary>
		/// A 32 by 32 frame at the texture's top-left.
		/// </summary>
		public Rectangle textureRect = new Rectangle(0, 0, 32, 32);

		public int textureTimer = 0;

		public bool alive = false;

		public Explosion explosion;

		public Rectangle explosionRect;

		public int drawExplosion = 0;
	}

	internal class AsteroidBig
	{
		public AsteroidBig(Texture2D loadedTexture)
		{
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public float rotation;

		public float rotationSpeed;

		public Texture2D sprite;

		public Vector2 center;

		public Vector2 position;

		public Vector2 velocity;

		public float scale;

		public int health = 43;

		public int maxHealth = 40;

		public bool alive = false;

		public int speed = 2;

		public Rectangle rectangle;

		public bool enteredScreen;
	}

	internal class Bullet
	{
		public Bullet(Texture2D loadedTexture)
		{
			this.rotation = 0f;
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public Texture2D sprite;

		public Vector2 velocity = new Vector2(0f, 0f);

		public float rotation;

		public Vector2 center;

		public Vector2 position;

		/// <summary>
		/// life and timeLeft both start at 70, so a fresh bullet begins with its full lifetime.
		/// </summary>
		public int life = 70;

		public int timeLeft = 70;

		public bool alive = false;

		public bool reloaded = true;

		/// <summary>
		/// reloadTime of 75 is a separate value from life.
		/// </summary>
		public int reloadTime = 75;

		public int toReloaded = 1;

		/// <summary>
		/// A 50 by 50 frame at the texture's top-left.
		/// </summary>
		public Rectangle textureRect = new Rectangle(0, 0, 50, 50);
	}

	internal class BiggunBullet
	{
		public BiggunBullet(Texture2D loadedTexture)
		{
			this.rotation = 0f;
			this.sprite = loadedTexture;
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height / 2);
		}

		public Texture2D sprite;
		public Vector2 velocity = new Vector2(0f, 0f);
		public float rotation;
		public Vector2 center;
		public Vector2 position;
		/// <summary>
		/// Same layout as Bullet with shorter timings: a 65 lifetime and a reload time of 70.
		/// </summary>
		public int life = 65;
		public int timeLeft = 65;
		public bool alive = false;
		public bool reloaded = true;
		public int reloadTime = 70;
		public int toReloaded = 1;
	}

	internal class LightningThrower
	{
		public LightningThrower(Texture2D loadedTexture)
		{
			this.sprite = loadedTexture;
			// The center's y lies 10 pixels below the texture's bottom edge rather than at its
			// middle; for a 239-pixel-tall texture it is 249, while x stays at half the width.
			this.center = new Vector2(this.sprite.Width / 2, this.sprite.Height + 10);
		}

		public Texture2D sprite;

		public Vector2 center;

		public Vector2 position;

		/// <summary>
		/// Its 186 by 239 size sets the frame region, while center is computed from the full
		/// texture size.
		/// </summary>
		public Rectangle textureRect = new Rectangle(0, 0, 186, 239);

		public float rotation;

		public int damage = 1;

		/// <summary>
		/// fuel starts equal to maxFuel, 180 of 180.
		/// </summary>
		public int fuel = 180;

		public int maxFuel = 180;

		public bool alive = true;

		public bool canShoot = true;

		public bool shooting = false;
	}
}
