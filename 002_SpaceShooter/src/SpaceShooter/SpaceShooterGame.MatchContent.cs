/*
 * Builds every texture, font, sound bank and pooled object a multiplayer match uses, in one pass
 * of MPContentLoad. Fixed-size arrays sized by the max* fields are filled up front with enemies,
 * bullets, mines, sparks, explosions, trails and asteroids, and most of these objects start out
 * not alive. Gameplay code can then reuse these slots instead of allocating new objects. Draws
 * from rand set enemy stand-off distances, the first pickup timer, and the sprite choice, spin,
 * speed and position of debris, rocks and asteroids. The method reads p1Start to p4Start,
 * planetPosition and the graphics device viewport, so these must be ready before it runs. Calling
 * it again replaces every array and object with new ones.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs the whole load in a fixed order. rand is created first because the enemy, pickup,
        /// debris, rock, asteroid and spark sections all draw from it. The player objects are built
        /// before their bars, jump targets and rotations are set on them. ContentManager caches
        /// each asset by name, so a Content.Load inside a loop returns the same texture every time
        /// after the first. Hundreds of pooled objects therefore share a few textures rather than
        /// each holding its own copy.
        /// </summary>
        private void MPContentLoad()
        {
            #region MP Spawn Circle

            // rand uses the default constructor, so every later random draw, from alien distances
            // to spark sprite choice, changes from run to run.
            rand = new Random();
            // Each of the four players gets its own spawn-circle texture, and the digit in each
            // asset name matches the field's player number.
            p1SpawnCircle = Content.Load<Texture2D>("Sprites\\SpawnCircle1");
            p2SpawnCircle = Content.Load<Texture2D>("Sprites\\SpawnCircle2");
            p3SpawnCircle = Content.Load<Texture2D>("Sprites\\SpawnCircle3");
            p4SpawnCircle = Content.Load<Texture2D>("Sprites\\SpawnCircle4");
            // All four spawn rectangles start identical: 300 by 300, with the left edge at x 1500
            // and the top at 0. Rectangle is a struct, so each field holds its own copy, and
            // changing one player's rectangle later leaves the other three unchanged.
            p1SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p2SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p3SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            p4SpawnCircleRect = new Rectangle(1500, 0, 300, 300);
            // Timers start at zero and positions at the origin, so each player's spawn-circle
            // state begins from the same known values before any update touches it.
            p1SpawnCircleRectTimer = 0;
            p2SpawnCircleRectTimer = 0;
            p3SpawnCircleRectTimer = 0;
            p4SpawnCircleRectTimer = 0;
            // Vector2(0, 0) is set explicitly here, so a second call to this method also resets
            // positions left over from an earlier match.
            p1SpawnCirclePos = new Vector2(0, 0);
            p2SpawnCirclePos = new Vector2(0, 0);
            p3SpawnCirclePos = new Vector2(0, 0);
            p4SpawnCirclePos = new Vector2(0, 0);

            #endregion

            #region Sound Stuff

            //create the audio engine
            audioEngine = new AudioEngine(@"Content\Audio\SpaceGameSounds.xgs");
            
            //load the wave bank
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Wave Bank.xwb");
            
            //load the sound bank
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Sound Bank.xsb");

            #endregion

            #region MagnetTexture 

            // These are the magnet textures: one shared central circle and one ring strip for each
            // team, t1 and t2.
            mainCircTex = Content.Load<Texture2D>("Sprites\\spaceMainCircle");
            t1CircTex = Content.Load<Texture2D>("Sprites\\t1RingStrip");
            t2CircTex = Content.Load<Texture2D>("Sprites\\t2RingStrip");

            #endregion

            // Planet Stuff
            planetSprite = Content.Load<Texture2D>("Sprites\\Planet1");
            // The planet's health bar and its surrounding box are separate textures loaded once
            // here. Only the planet uses them in this method.
            planetHealthBar = Content.Load<Texture2D>("Sprites\\PlanetHealthBar");
            planetHealthBorder = Content.Load<Texture2D>("Sprites\\PlanetHealthBox");

            #region Enemies

            // The swarm arrays are allocated once at full size, and the loop below fills every
            // index. No swarm slot is null once this section finishes.
            alienSwarm = new AlienWeak[maxAlienSwarm];
            alienSwarmRect = new Rectangle[maxAlienSwarm];
            // Swarm bullets form their own pool of maxSwarmBullets, separate from the swarm size.
            // The weak, medium and strong pools below instead get exactly one bullet per alien, at
            // the same index.
            enemySwarmBullet = new EnemyBullet[maxSwarmBullets];

            // i is a scratch variable reused later for the random sprite choices in the debris,
            // rock and spark loops. The loop counters are always j, and k for the inner spark
            // loop.
            int i;

            // Each swarm slot is built in the same way: construct, copy maxHealth into health,
            // draw a distance, mark dead, and size a rectangle from the sprite.
            for (int j = 0; j < maxAlienSwarm; j++)
            {
                // Swarm members are AlienWeak objects using the SpaceShip6 sprite. Through the
                // content cache, all of them share that single texture.
                alienSwarm[j] = new AlienWeak(Content.Load<Texture2D>("Sprites\\SpaceShip6"));
                // health is copied from maxHealth so each alien starts at full health. This
                // depends on maxHealth already holding its value once the constructor returns.
                alienSwarm[j].health = alienSwarm[j].maxHealth;
                // The upper bound of Random.Next is exclusive, so distanceFromTarget is an integer
                // from 180 to 279. For example, a draw of 225 stores 225 for this alien.
                alienSwarm[j].distanceFromTarget = rand.Next(180, 280);

                // Slots start dead, so the pool holds no live swarm enemies until other code marks
                // one alive.
                alienSwarm[j].alive = false;
                //------- getting rectangle for each enemy
                alienSwarmRect[j] = new Rectangle(0, 0, alienSwarm[j].sprite.Width, alienSwarm[j].sprite.Height);
            }
            // Every swarm bullet is constructed with the enemyMiniGun sprite.
            for (int j = 0; j < maxSwarmBullets; j++)
            {
                enemySwarmBullet[j] = new EnemyBullet(Content.Load<Texture2D>("Sprites\\enemyMiniGun"));
            }

            // Light Enemy: Alien Weak
            alienWeak = new AlienWeak[maxAlien];
            // alienWeakRect and enemyWeakBullet are both sized maxAlien, like alienWeak, so index
            // j in the loop below pairs each alien with its own rectangle and bullet.
            alienWeakRect = new Rectangle[maxAlien];
            enemyWeakBullet = new EnemyBullet[maxAlien];
            // Weak aliens get the same stand-off range as the swarm, 180 to 279. They also share
            // the minigun bullet sprite but have their own per-alien bullet.
            for (int j = 0; j < maxAlien; j++)
            {
                // Weak aliens use the SpaceEnemy1Strip sprite, a different asset from the swarm's
                // SpaceShip6, even though both are AlienWeak objects.
                alienWeak[j] = new AlienWeak(Content.Load<Texture2D>("Sprites\\SpaceEnemy1Strip"));
                alienWeak[j].health = alienWeak[j].maxHealth;
                alienWeak[j].distanceFromTarget = rand.Next(180, 280);

                alienWeak[j].alive = false;

                enemyWeakBullet[j] = new EnemyBullet(Content.Load<Texture2D>("Sprites\\enemyMiniGun"));

                //------- getting rectangle for each enemy
                alienWeakRect[j] = new Rectangle(0, 0, alienWeak[j].sprite.Width, alienWeak[j].sprite.Height);
            }

            // The medium pool mirrors the weak pool: three arrays of length maxAlien, filled slot
            // by slot in one loop.
            alienMedium = new AlienMedium[maxAlien];
            alienMediumRect = new Rectangle[maxAlien];
            enemyMediumBullet = new EnemyBullet[maxAlien];

            for (int j = 0; j < maxAlien; j++)
            {
                alienMedium[j] = new AlienMedium(Content.Load<Texture2D>("Sprites\\SpaceEnemy2Strip"));
                alienMedium[j].health = alienMedium[j].maxHealth;
                // Medium aliens draw their distance from 170 to 269, ten lower at both ends than
                // the weak range.
                alienMedium[j].distanceFromTarget = rand.Next(170, 270);

                alienMedium[j].alive = false;

                // Medium aliens fire the enemyBullet sprite rather than the minigun sprite used by
                // the swarm and weak aliens.
                enemyMediumBullet[j] = new EnemyBullet(Content.Load<Texture2D>("Sprites\\enemyBullet"));
                //------- getting rectangle for each enemy
                alienMediumRect[j] = new Rectangle(0, 0, alienMedium[j].sprite.Width, alienMedium[j].sprite.Height);
            }

            // The strong pool follows the same three-array pattern, again one bullet per alien.
            alienStrong = new AlienStrong[maxAlien];
            alienStrongRect = new Rectangle[maxAlien];
            enemyStrongBullet = new EnemyBullet[maxAlien];
            for (int j = 0; j < maxAlien; j++)
            {
                alienStrong[j] = new AlienStrong(Content.Load<Texture2D>("Sprites\\SpaceEnemy3Strip"));
                alienStrong[j].health = alienStrong[j].maxHealth;
                // Strong aliens get the largest distance range, 190 to 289.
                alienStrong[j].distanceFromTarget = rand.Next(190, 290);

                alienStrong[j].alive = false;

                // Strong aliens' bullets use the enemyBigGun sprite, the third enemy bullet
                // texture in this method.
                enemyStrongBullet[j] = new EnemyBullet(Content.Load<Texture2D>("Sprites\\enemyBigGun"));

                //------- getting rectangle for each enemy
                alienStrongRect[j] = new Rectangle(0, 0, alienStrong[j].sprite.Width, alienStrong[j].sprite.Height);
            }

            #endregion

            #region Pickup Loading

            // Each of the five pickups gets its own icon texture. PickUpRingBottom and
            // PickUpRingTop are both set from the same PickUpStripTop1 asset, so all ten ring
            // assignments across the pickups end up holding one cached texture.
            MinePickUp = new PickUps(Content.Load<Texture2D>("Sprites\\PickUpMine"));
            MinePickUp.PickUpRingBottom = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");
            MinePickUp.PickUpRingTop = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");

            RadialPickUp = new PickUps(Content.Load<Texture2D>("Sprites\\PickUpRadial"));
            RadialPickUp.PickUpRingBottom = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");
            RadialPickUp.PickUpRingTop = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");

            SpreadShotPickUp = new PickUps(Content.Load<Texture2D>("Sprites\\PickUpSpreadShot"));
            SpreadShotPickUp.PickUpRingBottom = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");
            SpreadShotPickUp.PickUpRingTop = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");

            LightningPickUp = new PickUps(Content.Load<Texture2D>("Sprites\\PickUpLightning"));
            LightningPickUp.PickUpRingBottom = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");
            LightningPickUp.PickUpRingTop = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");

            DeathBulletPickUp = new PickUps(Content.Load<Texture2D>("Sprites\\PickUpDeathBullet"));
            DeathBulletPickUp.PickUpRingBottom = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");
            DeathBulletPickUp.PickUpRingTop = Content.Load<Texture2D>("Sprites\\PickUpStripTop1");

            // pickUpTimer starts at a random integer from 700 to 1299 instead of a fixed value.
            // For example, a draw of 950 stores 950.
            pickUpTimer = rand.Next(700, 1300);

            #endregion

            #region Mines Stuff

            // Each player owns maxMines mines with a mine strip named for that player. Each mine
            // also gets its own Explosion object, so explosion state is kept per mine even though
            // all of them share one explosion texture.
            p1Mine = new Mines[maxMines];
            for (int j = 0; j < maxMines; j++)
            {
                p1Mine[j] = new Mines(Content.Load<Texture2D>("Sprites\\p1MineStrip"));
                p1Mine[j].explosion = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            }
            // Player 2's mines use the same construction as player 1's, changing only the mine
            // sprite.
            p2Mine = new Mines[maxMines];
            for (int j = 0; j < maxMines; j++)
            {
                p2Mine[j] = new Mines(Content.Load<Texture2D>("Sprites\\p2MineStrip"));
                p2Mine[j].explosion = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            }
            p3Mine = new Mines[maxMines];
            for (int j = 0; j < maxMines; j++)
            {
                p3Mine[j] = new Mines(Content.Load<Texture2D>("Sprites\\p3MineStrip"));
                p3Mine[j].explosion = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            }
            // Player 4's mine pool completes the set. After this section, all four arrays are full
            // and every mine's explosion field is non-null.
            p4Mine = new Mines[maxMines];
            for (int j = 0; j < maxMines; j++)
            {
                p4Mine[j] = new Mines(Content.Load<Texture2D>("Sprites\\p4MineStrip"));
                p4Mine[j].explosion = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            }

            #endregion

            #region Lightning Thrower

            // Each player gets a separate LightningThrower instance built from one shared texture.
            // Separate objects keep each player's thrower state apart.
            p1LightningThrower = new LightningThrower(Content.Load<Texture2D>("Sprites\\LightningStripSmall"));
            p2LightningThrower = new LightningThrower(Content.Load<Texture2D>("Sprites\\LightningStripSmall"));
            p3LightningThrower = new LightningThrower(Content.Load<Texture2D>("Sprites\\LightningStripSmall"));
            p4LightningThrower = new LightningThrower(Content.Load<Texture2D>("Sprites\\LightningStripSmall"));

            
            #endregion

            #region Weapon Stuff

            // Radial Pickup
            p1Radial = new MinigunBullet[maxRadial];
            // Radial shots reuse the MinigunBullet type with the SuperMinigun sprite. Each slot is
            // set not alive right after construction, so no radial bullet exists at match start.
            for (int j = 0; j < maxRadial; j++)
            {
                p1Radial[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
                p1Radial[j].alive = false;
            }
            p2Radial = new MinigunBullet[maxRadial];
            for (int j = 0; j < maxRadial; j++)
            {
                p2Radial[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
                p2Radial[j].alive = false;
            }
            p3Radial = new MinigunBullet[maxRadial];
            for (int j = 0; j < maxRadial; j++)
            {
                p3Radial[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
                p3Radial[j].alive = false;
            }
            p4Radial = new MinigunBullet[maxRadial];
            for (int j = 0; j < maxRadial; j++)
            {
                p4Radial[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
                p4Radial[j].alive = false;
            }

            // Spread Shot Pickup
            p1SpreadShot = new MinigunBullet[maxSpreadShot];
            // Spread-shot pools use the same MinigunBullet type and sprite as the radial pools,
            // sized by maxSpreadShot. These loops only construct the objects and set no fields on
            // them.
            for (int j = 0; j < maxSpreadShot; j++)
            {
                p1SpreadShot[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
            }
            p2SpreadShot = new MinigunBullet[maxSpreadShot];
            for (int j = 0; j < maxSpreadShot; j++)
            {
                p2SpreadShot[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
            }
            p3SpreadShot = new MinigunBullet[maxSpreadShot];
            for (int j = 0; j < maxSpreadShot; j++)
            {
                p3SpreadShot[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
            }
            p4SpreadShot = new MinigunBullet[maxSpreadShot];
            for (int j = 0; j < maxSpreadShot; j++)
            {
                p4SpreadShot[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\SuperMinigun"));
            }

            // DeathBullet
            p1DeathBullet = new Bullet[maxDeathBullet];
            // Death bullets are plain Bullet objects rather than MinigunBullet. Each player has
            // maxDeathBullet of them, all using DeathBulletStrip.
            for (int j = 0; j < maxDeathBullet; j++)
            {
                p1DeathBullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\DeathBulletStrip"));
            }
            p2DeathBullet = new Bullet[maxDeathBullet];
            for (int j = 0; j < maxDeathBullet; j++)
            {
                p2DeathBullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\DeathBulletStrip"));
            }
            p3DeathBullet = new Bullet[maxDeathBullet];
            for (int j = 0; j < maxDeathBullet; j++)
            {
                p3DeathBullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\DeathBulletStrip"));
            }
            p4DeathBullet = new Bullet[maxDeathBullet];
            for (int j = 0; j < maxDeathBullet; j++)
            {
                p4DeathBullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\DeathBulletStrip"));
            }

            #endregion

            #region Load player objects

            // GameObject is constructed with three textures: the ship, the smoke and the hurt
            // flame. Players 1 to 4 each get a distinct ship sprite, while the smoke and flame
            // assets are shared.
            player1 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship1b"),
                    Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));
            // Two alternate ship textures per player are stored in fields beside the GameObject
            // and are not passed to its constructor.
            p1Orange = Content.Load<Texture2D>("Sprites\\Spaceship1bGrey");
            p1Purple = Content.Load<Texture2D>("Sprites\\Spaceship1bRed");

            player2 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship2b"),
                Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));
            p2Orange = Content.Load<Texture2D>("Sprites\\Spaceship2bOrange");
            p2Purple = Content.Load<Texture2D>("Sprites\\Spaceship2bPurple");

            player3 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship3b"),
                        Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));
            p3Orange = Content.Load<Texture2D>("Sprites\\Spaceship3bOrange");
            p3Purple = Content.Load<Texture2D>("Sprites\\Spaceship3bPurple");
            player4 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship4b"),
            Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));
            p4Orange = Content.Load<Texture2D>("Sprites\\Spaceship4bOrange");
            p4Purple = Content.Load<Texture2D>("Sprites\\Spaceship4bPurple");
            // Players 5 and 6 are built from the same three textures as player 1. Later in this
            // method they receive only a start rotation.
            player5 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship1b"),
                                      Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));
            player6 = new GameObject(Content.Load<Texture2D>("Sprites\\Spaceship1b"),
                                      Content.Load<Texture2D>("Sprites\\SmokeBillowsSmaller"), Content.Load<Texture2D>("Sprites\\ShipIsHurtFlame1b"));

            #endregion

            #region Player Health and Energy Bar Load

            // Each player's energy bar reuses the health bar and boundary textures. Among the five
            // bar assignments, only EnergyBoltTexture names a different asset.
            player1.HealthBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player1.HealthBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player1.EnergyBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player1.EnergyBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player1.EnergyBoltTexture = Content.Load<Texture2D>("Sprites\\EnergyTexture1");

            // Player 2 gets the same five bar textures as player 1. The content cache makes these
            // the same texture objects.
            player2.HealthBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player2.HealthBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player2.EnergyBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player2.EnergyBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player2.EnergyBoltTexture = Content.Load<Texture2D>("Sprites\\EnergyTexture1");

            player3.HealthBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player3.HealthBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player3.EnergyBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player3.EnergyBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player3.EnergyBoltTexture = Content.Load<Texture2D>("Sprites\\EnergyTexture1");

            // Player 4's bars complete the set. Only players 1 to 4 get bar textures in this
            // method.
            player4.HealthBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player4.HealthBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player4.EnergyBar = Content.Load<Texture2D>("Sprites\\PlayerHealthBar");
            player4.EnergyBarBoundary = Content.Load<Texture2D>("Sprites\\PlayerHealthBarBoundary");
            player4.EnergyBoltTexture = Content.Load<Texture2D>("Sprites\\EnergyTexture1");
            #endregion

            // The jump target of each of the four players starts at that player's start position.
            // p1Start to p4Start are read here, so they must be assigned before MPContentLoad
            // runs.
            player1.jumpTargetPosition = p1Start;
            player2.jumpTargetPosition = p2Start;
            player3.jumpTargetPosition = p3Start;
            player4.jumpTargetPosition = p4Start;
            // All four players start on weapon 0, so each match begins with the same weapon index
            // for every player.
            player1.weapon = 0;
            player2.weapon = 0;
            player3.weapon = 0;
            player4.weapon = 0;

            #region Load bullet textures

            // Standard bullet pools have maxBullet entries per player, each using that player's
            // numbered bullet sprite.
            p1Bullet = new Bullet[maxBullet];
            for (int j = 0; j < maxBullet; j++)
            {
                p1Bullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\player1bullet"));
            }
            p2Bullet = new Bullet[maxBullet];
            for (int j = 0; j < maxBullet; j++)
            {
                p2Bullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\player2bullet"));
            }
            p3Bullet = new Bullet[maxBullet];
            for (int j = 0; j < maxBullet; j++)
            {
                p3Bullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\player3bullet"));
            }
            p4Bullet = new Bullet[maxBullet];
            for (int j = 0; j < maxBullet; j++)
            {
                p4Bullet[j] = new Bullet(Content.Load<Texture2D>("Sprites\\player4bullet"));
            }
            // Minigun pools are sized by maxMinigun, one array per player, each filled with
            // MinigunBullet objects and a per-player sprite.
            p1Minigun = new MinigunBullet[maxMinigun];
            for (int j = 0; j < maxMinigun; j++)
            {
                p1Minigun[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\p1Minigun"));
            }
            p2Minigun = new MinigunBullet[maxMinigun];
            for (int j = 0; j < maxMinigun; j++)
            {
                p2Minigun[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\p2Minigun"));
            }
            p3Minigun = new MinigunBullet[maxMinigun];
            for (int j = 0; j < maxMinigun; j++)
            {
                p3Minigun[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\p4Minigun"));
            }
            p4Minigun = new MinigunBullet[maxMinigun];
            for (int j = 0; j < maxMinigun; j++)
            {
                p4Minigun[j] = new MinigunBullet(Content.Load<Texture2D>("Sprites\\p3Minigun"));
            }
            // Big-gun pools use the BiggunBullet type, sized by maxBiggun, with one sprite per
            // player.
            p1Biggun = new BiggunBullet[maxBiggun];
            for (int j = 0; j < maxBiggun; j++)
            {
                p1Biggun[j] = new BiggunBullet(Content.Load<Texture2D>("Sprites\\p1BigGun"));
            }
            p2Biggun = new BiggunBullet[maxBiggun];
            for (int j = 0; j < maxBiggun; j++)
            {
                p2Biggun[j] = new BiggunBullet(Content.Load<Texture2D>("Sprites\\p2BigGun"));
            }
            p3Biggun = new BiggunBullet[maxBiggun];
            for (int j = 0; j < maxBiggun; j++)
            {
                p3Biggun[j] = new BiggunBullet(Content.Load<Texture2D>("Sprites\\p3BigGun"));
            }
            p4Biggun = new BiggunBullet[maxBiggun];
            for (int j = 0; j < maxBiggun; j++)
            {
                p4Biggun[j] = new BiggunBullet(Content.Load<Texture2D>("Sprites\\p4BigGun"));
            }
            #endregion

            #region Background and Misc. textures

            // Six background textures are kept in separate fields, background0 to background5. All
            // are loaded here whether or not a match uses them.
            background0 = Content.Load<Texture2D>("Sprites\\PracticeGalaxy1b");
            background1 = Content.Load<Texture2D>("Sprites\\PracticeGalaxy3");
            background2 = Content.Load<Texture2D>("Sprites\\PracticeGalaxy2");
            background3 = Content.Load<Texture2D>("Sprites\\PracticeGalaxy4");
            background4 = Content.Load<Texture2D>("Sprites\\PracticeGalaxy5");
            background5 = Content.Load<Texture2D>("Sprites\\youtubeTutorial1");
            
            // gameHaze is a single texture loaded once, next to the backgrounds.
            gameHaze = Content.Load<Texture2D>("Sprites\\gameOverHaze");

            // Read in fonts
            font = Content.Load<SpriteFont>("score1");
            // Each SpriteFont is loaded by asset name from the content root. Unlike the textures,
            // these names have no Sprites folder prefix.
            scoreFont2 = Content.Load<SpriteFont>("GameScreenFont");
            gameDescriptionFont = Content.Load<SpriteFont>("gameDescriptionFont");
            CSFont = Content.Load<SpriteFont>("CSFont");
            pauseFont = Content.Load<SpriteFont>("pauseFont");
            LevelFont = Content.Load<SpriteFont>("LevelFont");

            #endregion

            #region Set angles of ships depending on start angle (targetPositions)

            // The angles are in radians: 3π/4 ≈ 2.356 (135°), π/4 ≈ 0.785 (45°), 5π/4 ≈ 3.927
            // (225°) and 7π/4 ≈ 5.498 (315°). The casts are needed because Math.PI is a double.
            p1StartRotation = (float)(3 * Math.PI / 4);     // UL corner
            p2StartRotation = (float)(Math.PI / 4);         // UR
            p3StartRotation = (float)(5 * Math.PI / 4);     // DL
            p4StartRotation = (float)(7 * Math.PI / 4);     // DR

            // 0 and π (180°) point in opposite directions along the x axis, giving players 5 and 6
            // facing headings.
            p5StartRotation = 0;                            // Right
            p6StartRotation = (float)Math.PI;               // Left
            // The stored start angles are copied onto all six ships now, so their rotation already
            // holds the start value before the first update.
            player1.rotation = p1StartRotation;
            player2.rotation = p2StartRotation;
            player3.rotation = p3StartRotation;
            player4.rotation = p4StartRotation;
            player5.rotation = p5StartRotation;
            player6.rotation = p6StartRotation;

            #endregion

            // Target for Magnet
            p1Target = Content.Load<Texture2D>("Sprites\\p1Target");
            // Each of the four players gets its own magnet target texture, loaded by
            // player-numbered name.
            p2Target = Content.Load<Texture2D>("Sprites\\p2Target");
            p3Target = Content.Load<Texture2D>("Sprites\\p3Target");
            p4Target = Content.Load<Texture2D>("Sprites\\p4Target");

            // Shield
            p1Shield = Content.Load<Texture2D>("Sprites\\p1SpaceShield");
            // Shield textures are loaded into one field per player.
            p2Shield = Content.Load<Texture2D>("Sprites\\p2SpaceShield");
            p3Shield = Content.Load<Texture2D>("Sprites\\p4SpaceShield"    );
            p4Shield = Content.Load<Texture2D>("Sprites\\p3SpaceShield");

            // Boost
            p1Boost = Content.Load<Texture2D>("Sprites\\p1BoostStrip");
            // Boost textures are loaded once per player, by player-numbered name.
            p2Boost = Content.Load<Texture2D>("Sprites\\p2BoostStrip");
            p3Boost = Content.Load<Texture2D>("Sprites\\p3BoostStrip");
            p4Boost = Content.Load<Texture2D>("Sprites\\p4BoostStrip");

            // Explosions -- used for collisions (pre-initialize)
            asteroidExplosion = new Explosion[maxAsteroid * 3];
            // There are three explosion slots per asteroid index, which equals the combined length
            // of the three asteroid pools of maxAsteroid each. For example, maxAsteroid 10 gives
            // 30 Explosion objects, all sharing one texture.
            for (int j = 0; j < maxAsteroid * 3; j++)
                asteroidExplosion[j] = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            // Debris is sized at 48 per asteroid index, which is 16 for each of the maxAsteroid*3
            // explosion slots. For example, maxAsteroid 10 gives 480 RockParticles.
            asteroidExplosionDebris = new RockParticles[maxAsteroid * 48];
            for (int j = 0; j < maxAsteroid * 48; j++)
            {
                // rand.Next(1, 4) returns 1, 2 or 3, so each debris piece picks one of three rock
                // sprites with equal odds. The final else handles 3.
                i = rand.Next(1, 4);
                if (i == 1)
                    asteroidExplosionDebris[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle1"));
                else if (i == 2)
                    asteroidExplosionDebris[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle2"));
                else
                    asteroidExplosionDebris[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle3"));
                // The starting rotation is uniform over a full turn, from 0 up to just under 2π
                // radians.
                asteroidExplosionDebris[j].rotation = (float)rand.NextDouble() * (float)(2 * Math.PI);
                // Subtracting .5 centres the draw on zero, so the spin speed lies in [-0.425,
                // 0.425) and pieces turn in both directions.
                asteroidExplosionDebris[j].rotationSpeed = ((float)rand.NextDouble() - .5f) * .85f;
                // The speed is a magnitude times a direction. (NextDouble()+1) lies in [1, 2),
                // Next(2, 6) gives 2 to 5, and Next(-1, 2) gives -1, 0 or 1. A zero direction
                // makes the component zero, so the loop redraws until it is nonzero, leaving |X|
                // between 2 and just under 10. Example: 0.5, 3 and -1 give 1.5 × 3 × -1 = -4.5.
                do
                {
                    asteroidExplosionDebris[j].velocity.X = ((float)rand.NextDouble() + 1) * rand.Next(2, 6) * rand.Next(-1, 2);
                }
                while (asteroidExplosionDebris[j].velocity.X == 0);

                // Y is drawn the same way and retried on its own, so both components of every
                // debris piece end up nonzero and no piece moves along a single axis.
                do
                {
                    asteroidExplosionDebris[j].velocity.Y = ((float)rand.NextDouble() + 1) * rand.Next(2, 6) * rand.Next(-1, 2);
                }
                while (asteroidExplosionDebris[j].velocity.Y == 0);

                // Scale lies in [0.2, 1.2), so no debris piece gets a zero scale.
                asteroidExplosionDebris[j].scale = (float)rand.NextDouble() + .2f;
                // alive is an integer here, not a bool, and every debris piece starts at 0.
                asteroidExplosionDebris[j].alive = 0;
            }
            
            #region Planet Render/Planet Collision Rect

            // The collision box is 188 pixels square, centred on planetPosition by stepping back
            // 94, half of 188, on each axis. For planetPosition (640, 360) it becomes x 546, y
            // 266. The int casts truncate fractional positions, and planetPosition must be set
            // before this runs.
            planetRect = new Rectangle((int)planetPosition.X - 94, (int)planetPosition.Y - 94, 188, 188);

            #endregion

            // Rocks
            rockParticle = new RockParticles[numOfRockParticles];
            // Each background rock picks one of eight sprites. Next(1, 9) returns 1 to 8: values 1
            // to 5 choose asteroid images, 6 and 7 choose two rock-particle images, and the final
            // else takes 8.
            for (int j = 0; j < numOfRockParticles; j++)
            {
                i = rand.Next(1, 9);
                if (i == 1)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\realAsteroid1"));
                else if (i == 2)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\realAsteroid2"));
                else if (i == 3)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\realAsteroid3"));
                else if (i == 4)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\realAsteroid4"));
                else if (i == 5)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\realAsteroid6"));
                else if (i == 6)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle1"));
                else if (i == 7)
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle2"));
                else
                    rockParticle[j] = new RockParticles(Content.Load<Texture2D>("Sprites\\rockParticle3"));
                // Rocks get the same full-turn random starting rotation as the debris.
                rockParticle[j].rotation = (float)rand.NextDouble() * (float)(2 * Math.PI);
                // Rock spin lies in [-0.175, 0.175), under half the debris spin range.
                rockParticle[j].rotationSpeed = ((float)rand.NextDouble() - .5f) * .35f;
                // The magnitude factors here are [0.6, 1.6) and 1 or 2, so each nonzero component
                // ends up between 0.6 and just under 3.2. Example: 0.2, 2 and 1 give 0.8 × 2 × 1 =
                // 1.6. The loop redraws whenever the sign factor comes up 0.
                do
                {
                    rockParticle[j].velocity.X = ((float)rand.NextDouble() + .6f) * rand.Next(1, 3) * rand.Next(-1, 2);
                }
                while (rockParticle[j].velocity.X == 0);
                // Y is retried on its own, so every rock, like every debris piece, has two nonzero
                // velocity components.
                do
                {
                    rockParticle[j].velocity.Y = ((float)rand.NextDouble() + .6f) * rand.Next(1, 3) * rand.Next(-1, 2);
                }
                while (rockParticle[j].velocity.Y == 0);
                // Next(1, Width) returns 1 to Width − 1, so each rock starts inside the viewport.
                // This reads graphics.GraphicsDevice, which must already exist when the method
                // runs.
                rockParticle[j].position.X = rand.Next(1, graphics.GraphicsDevice.Viewport.Width);
                rockParticle[j].position.Y = rand.Next(1, graphics.GraphicsDevice.Viewport.Height);
                // Rocks, unlike debris, all start at a fixed scale of 1.
                rockParticle[j].scale = 1;
                // alive is drawn as 0, 1 or 2, with equal odds for each value.
                rockParticle[j].alive = rand.Next(0, 3);
            }
            // Small asteroids get no retry loop. Next(-1, 2) can return 0, so each velocity
            // component has a one-in-three chance of being zero, and an asteroid can start still
            // on one or both axes.
            asteroidSmall = new AsteroidSmall[maxAsteroid];
            for (int j = 0; j < maxAsteroid; j++)
            {
                asteroidSmall[j] = new AsteroidSmall(Content.Load<Texture2D>("Sprites\\BigAsteroid1"));
                asteroidSmall[j].rotation = (float)rand.NextDouble() * (float)(2 * Math.PI);
                // All three asteroid sizes spin within [-0.25, 0.25).
                asteroidSmall[j].rotationSpeed = ((float)rand.NextDouble() - .5f) * .5f;
                // A nonzero component here has magnitude in [2, 8): (NextDouble()+1) is in [1, 2)
                // and Next(2, 5) gives 2 to 4. Example: 0.25 and 4 give 1.25 × 4 = 5, which the
                // sign factor then flips or keeps.
                asteroidSmall[j].velocity.X = ((float)rand.NextDouble() + 1) * rand.Next(2, 5) * rand.Next(-1, 2);
                asteroidSmall[j].velocity.Y = ((float)rand.NextDouble() + 1) * rand.Next(2, 5) * rand.Next(-1, 2);
                // Asteroid positions use the same viewport-bounded draw as the rocks, from 1 to
                // one less than the width or height.
                asteroidSmall[j].position.X = rand.Next(1, graphics.GraphicsDevice.Viewport.Width);
                asteroidSmall[j].position.Y = rand.Next(1, graphics.GraphicsDevice.Viewport.Height);
                asteroidSmall[j].scale = 1;
            }
            asteroidMedium = new AsteroidMedium[maxAsteroid];
            for (int j = 0; j < maxAsteroid; j++)
            {
                // Medium asteroids use BigAsteroid2. Like the small ones, their velocity draws are
                // not retried.
                asteroidMedium[j] = new AsteroidMedium(Content.Load<Texture2D>("Sprites\\BigAsteroid2"));
                asteroidMedium[j].rotation = (float)rand.NextDouble() * (float)(2 * Math.PI);
                asteroidMedium[j].rotationSpeed = ((float)rand.NextDouble() - .5f) * .5f;
                // Medium magnitudes use [0.5, 1.5) times 1 to 3, so a nonzero component lies in
                // [0.5, 4.5). Example: 0.7 and 3 give 1.2 × 3 = 3.6.
                asteroidMedium[j].velocity.X = ((float)rand.NextDouble() + .5f) * rand.Next(1, 4) * rand.Next(-1, 2);
                asteroidMedium[j].velocity.Y = ((float)rand.NextDouble() + .5f) * rand.Next(1, 4) * rand.Next(-1, 2);
                asteroidMedium[j].position.X = rand.Next(1, graphics.GraphicsDevice.Viewport.Width);
                asteroidMedium[j].position.Y = rand.Next(1, graphics.GraphicsDevice.Viewport.Height);
                asteroidMedium[j].scale = 1;
            }
            asteroidBig = new AsteroidBig[maxAsteroid];
            for (int j = 0; j < maxAsteroid; j++)
            {
                // Big asteroids use BigAsteroid3 and follow the same spin, position and scale
                // rules as the other two sizes.
                asteroidBig[j] = new AsteroidBig(Content.Load<Texture2D>("Sprites\\BigAsteroid3"));
                asteroidBig[j].rotation = (float)rand.NextDouble() * (float)(2 * Math.PI);
                asteroidBig[j].rotationSpeed = ((float)rand.NextDouble() - .5f) * .5f;
                // Big asteroids have the narrowest speed range. [0.5, 1.5) times 1 or 2 keeps a
                // nonzero component in [0.5, 3). Example: 0.9 and 2 give 2.8.
                asteroidBig[j].velocity.X = ((float)rand.NextDouble() + .5f) * rand.Next(1, 3) * rand.Next(-1, 2);
                asteroidBig[j].velocity.Y = ((float)rand.NextDouble() + .5f) * rand.Next(1, 3) * rand.Next(-1, 2);
                asteroidBig[j].position.X = rand.Next(1, graphics.GraphicsDevice.Viewport.Width);
                asteroidBig[j].position.Y = rand.Next(1, graphics.GraphicsDevice.Viewport.Height);
                asteroidBig[j].scale = 1;
            }

            // Used to draw explosions
            asteroidExplosionPosition = new Vector2[maxAsteroid * 3];
            // These two arrays and asteroidExplosionPosition just above have the same length as
            // asteroidExplosion, maxAsteroid*3. The int array starts all zero.
            drawAsteroidExplosion = new int[maxAsteroid * 3];
            asteroidExplosionRect = new Rectangle[maxAsteroid * 3];

            // Used to draw Swarm Explosions
            rand = new Random();
            // Swarm explosion bookkeeping has one entry per swarm alien, the same length as
            // alienSwarm. The ints start at zero.
            drawSwarmExplosion = new int[maxAlienSwarm];
            swarmExplosionRect = new Rectangle[maxAlienSwarm];

            // Used to draw space-ship enemy explosions
            drawAlienExplosion = new int[maxAlien * 3];
            // Alien explosion bookkeeping covers maxAlien*3 entries, which equals the combined
            // size of the weak, medium and strong pools.
            alienExplosionRect = new Rectangle[maxAlien * 3];


            // Alien Sparks
            alienSparks = new Sparks[maxAlien * 3][];
            // alienSparks is a jagged array with maxAlien*3 rows, each row a separately allocated
            // array of maxSparks. A row must be allocated before its inner loop fills it, or
            // indexing [j][k] would reach a null row.
            for (int j = 0; j < maxAlien * 3; j++)
            {
                alienSparks[j] = new Sparks[maxSparks];
                for (int k = 0; k < maxSparks; k++)
                {
                    // Next(1, 5) gives 1 to 4. The chosen sprite and its spriteType number always
                    // match, and the final else handles 4.
                    i = rand.Next(1, 5);
                    if (i == 1)
                    {
                        alienSparks[j][k] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        alienSparks[j][k].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        alienSparks[j][k] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        alienSparks[j][k].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        alienSparks[j][k] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        alienSparks[j][k].spriteType = 3;
                    }
                    else
                    {
                        alienSparks[j][k] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        alienSparks[j][k].spriteType = 4;
                    }
                }
            }

            // Each of the six players gets a spark pool of maxSparks entries, filled slot by slot.
            p1Spark = new Sparks[maxSparks];
            for (int j = 0; j < maxSparks; j++)
            {
                // i is drawn once per slot before the quarter test, so exactly one random draw is
                // made for each slot whichever branch runs.
                i = rand.Next(1, 5);

                // The slot index is compared with fractions of maxSparks as doubles. With
                // maxSparks 20, slots 0–4, 5–9, 10–14 and 15–19 fall into the four branches. With
                // 10, the cut points are 2.5, 5 and 7.5, giving slots 0–2, 3–4, 5–7 and 8–9.
                if (j < .25 * maxSparks)
                {
                    // Inside each quarter, an i of 1 to 4 picks Spark1 to Spark4 and records the
                    // same number in spriteType. Next(1, 5) never returns a value outside 1–4, so
                    // one of the four branches always assigns the slot and no entry stays null.
                    if (i == 1)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p1Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p1Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p1Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p1Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p1Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p1Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p1Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p1Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p1Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p1Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p1Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p1Spark[j].spriteType = 4;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p1Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p1Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p1Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p1Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p1Spark[j].spriteType = 4;
                    }
                }
            }
            // Player 2's spark pool is built the same way as player 1's: one draw per slot, then a
            // quarter branch, then a sprite and matching spriteType.
            p2Spark = new Sparks[maxSparks];
            for (int j = 0; j < maxSparks; j++)
            {
                i = rand.Next(1, 5);

                if (j < .25 * maxSparks)
                {
                    if (i == 1)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p2Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p2Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p2Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p2Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p2Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p2Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p2Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p2Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p2Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p2Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p2Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p2Spark[j].spriteType = 4;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p2Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p2Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p2Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p2Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p2Spark[j].spriteType = 4;
                    }
                }
            }
            // Player 3's spark pool uses the same quarter split and sprite choice as the pools
            // before it.
            p3Spark = new Sparks[maxSparks];
            for (int j = 0; j < maxSparks; j++)
            {
                i = rand.Next(1, 5);

                if (j < .25 * maxSparks)
                {
                    if (i == 1)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p3Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p3Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p3Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p3Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p3Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p3Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p3Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p3Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p3Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p3Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p3Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p3Spark[j].spriteType = 4;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p3Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p3Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p3Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p3Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p3Spark[j].spriteType = 4;
                    }
                }
            }

            // Player 4's spark pool repeats the same construction into its own array.
            p4Spark = new Sparks[maxSparks];
            for (int j = 0; j < maxSparks; j++)
            {
                i = rand.Next(1, 5);

                if (j < .25 * maxSparks)
                {
                    if (i == 1)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p4Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p4Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p4Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p4Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p4Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p4Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p4Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p4Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p4Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p4Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p4Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p4Spark[j].spriteType = 4;
                    }
                }
                else
                {
                    if (i == 1)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p4Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p4Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p4Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p4Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p4Spark[j].spriteType = 4;
                    }
                }
            }

            // Load the Sparks.
            p5Spark = new Sparks[maxSparks];
            // Player 5's spark pool is allocated like the first four, even though player 5 gets no
            // bars or mines in this method.
            for (int j = 0; j < maxSparks; j++)
            {
                i = rand.Next(1, 5);

                if (j < .25 * maxSparks)
                {
                    if (i == 1)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p5Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p5Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p5Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p5Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p5Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p5Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p5Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p5Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p5Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p5Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p5Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p5Spark[j].spriteType = 4;
                    }
                }
                else
                {

                    if (i == 1)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p5Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p5Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p5Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p5Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p5Spark[j].spriteType = 4;
                    }
                }
            }
            // Player 6's spark pool is the last per-player pool and uses the same four-way sprite
            // choice.
            p6Spark = new Sparks[maxSparks];
            for (int j = 0; j < maxSparks; j++)
            {
                i = rand.Next(1, 5);

                if (j < .25 * maxSparks)
                {
                    if (i == 1)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p6Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p6Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p6Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p6Spark[j].spriteType = 4;
                    }
                }
                else if (j < .5 * maxSparks)
                {
                    if (i == 1)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p6Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p6Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p6Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p6Spark[j].spriteType = 4;
                    }
                }
                else if (j < .75 * maxSparks)
                {
                    if (i == 1)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p6Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p6Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p6Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p6Spark[j].spriteType = 4;
                    }
                }
                else
                {

                    if (i == 1)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark1"));
                        p6Spark[j].spriteType = 1;
                    }
                    else if (i == 2)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark2"));
                        p6Spark[j].spriteType = 2;
                    }
                    else if (i == 3)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark3"));
                        p6Spark[j].spriteType = 3;
                    }
                    else if (i == 4)
                    {
                        p6Spark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\Spark4"));
                        p6Spark[j].spriteType = 4;
                    }
                }
            }
            // explosion through explosion6 are six independent Explosion instances that share the
            // plain explosion strip texture.
            explosion = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            explosion2 = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            explosion3 = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            explosion4 = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            explosion5 = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));
            explosion6 = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));

            // Swarm explosions use the explosionStripWSparks2 asset instead of the plain strip,
            // with one Explosion per swarm alien.
            alienSwarmExplosion = new Explosion[maxAlienSwarm];
            for (int j = 0; j < maxAlienSwarm; j++)
                alienSwarmExplosion[j] = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStripWSparks2"));

            // Alien explosions have maxAlien*3 entries, the same length as drawAlienExplosion and
            // alienExplosionRect above.
            alienExplosion = new Explosion[maxAlien * 3];
            for (int j = 0; j < maxAlien * 3; j++)
                alienExplosion[j] = new Explosion(Content.Load<Texture2D>("Sprites\\explosionStrip2d"));

            // Trails
            p1Trailer = new BGTrailers[maxTrailers];
            // Trail pools hold maxTrailers entries per player, and each player's trail texture
            // carries that player's number.
            for (int j = 0; j < maxTrailers; j++)
                p1Trailer[j] = new BGTrailers(Content.Load<Texture2D>("Sprites\\BGTrail1"));
            p2Trailer = new BGTrailers[maxTrailers];
            for (int j = 0; j < maxTrailers; j++)
                p2Trailer[j] = new BGTrailers(Content.Load<Texture2D>("Sprites\\BGTrail2"));
            p3Trailer = new BGTrailers[maxTrailers];
            for (int j = 0; j < maxTrailers; j++)
                p3Trailer[j] = new BGTrailers(Content.Load<Texture2D>("Sprites\\BGTrail3"));
            p4Trailer = new BGTrailers[maxTrailers];
            for (int j = 0; j < maxTrailers; j++)
                p4Trailer[j] = new BGTrailers(Content.Load<Texture2D>("Sprites\\BGTrail4"));

            // Oddball Flag
            starSpark = new Sparks[maxStarSparks];
            // The oddball spark pool has maxStarSparks entries, all with one sprite, unlike the
            // player pools, which choose among four.
            for (int j = 0; j < maxStarSparks; j++)
                starSpark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\OddballSpark"));
            // The oddball itself is a single texture, separate from its spark pool.
            star = Content.Load<Texture2D>("Sprites\\Oddball");
            
            // Base Flag
            t1Flag = Content.Load<Texture2D>("Sprites\\t1Flagb");
            // Each team's flag gets a texture and a spark pool of the same length as the
            // oddball's, maxStarSparks.
            t1FlagSpark = new Sparks[maxStarSparks];
            for (int j = 0; j < maxStarSparks; j++)
                t1FlagSpark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\t1FlagSpark"));

            t2Flag = Content.Load<Texture2D>("Sprites\\t2Flagb");
            t2FlagSpark = new Sparks[maxStarSparks];
            for (int j = 0; j < maxStarSparks; j++)
                t2FlagSpark[j] = new Sparks(Content.Load<Texture2D>("Sprites\\t2FlagSpark"));

            // These team base sprites are the last assignments in the method. Once they are set,
            // every field this method touches has been given a value.
            t1BaseSprite = Content.Load<Texture2D>("Sprites\\t1RingStripSmall");
            t2BaseSprite = Content.Load<Texture2D>("Sprites\\t2RingStripSmall");
        }
    }
}
