using System.Numerics;
using System.Runtime.InteropServices;
using Raylib_cs;
using static Raylib_cs.Raylib;
using static Raylib_cs.Color;

/// <summary>Lógica principal del juego: estados, menús, enemigos, jefes y controles.</summary>
public class Game
{
    private static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "SpaceShooter_Temp");
    private static readonly string TrialTimeFile = Path.Combine(TempFolder, "trial_time.dat");
    
    static Game()
    {
        // Failures are ignored here. SaveTrialTime creates the folder again before every write.
        try
        {
            if (!Directory.Exists(TempFolder))
                Directory.CreateDirectory(TempFolder);
        }
        catch
        {
        }
    }
    private string SoundsPath => AssetDownloader.GetSoundsPath();
    private string ImagesPath => AssetDownloader.GetImagesPath();
    private string BossesPath => AssetDownloader.GetBossesPath();

    private GameState state = GameState.MainMenu;
    private Player player = new Player();
    private List<Bullet> bullets = new();
    private List<Enemy> enemies = new();
    private List<WeaponPickup> pickups = new(); // power-ups (dulce de naranja)
    private Wall wall = new Wall(25);          // muro defensivo en la parte inferior
    private Random random = new Random();

    private Boss? boss;
    private float spawnTimer = 0f;
    private float spawnInterval = 1.2f;
    private const float BaseSpawnInterval = 1.2f;
    private const float MinSpawnInterval = 0.7f;
    private int score = 0;
    private int lives = 3;
    private int level = 1;
    private int lastBossLevelSpawned = 0; // nivel en que apareció el último jefe (cada 5, 10, 20, ...)
    private bool gameOver = false;
    private float wallProtectedTimer = 0f; // tiempo restante que el muro está protegido
    private const float WallProtectionDuration = 2.0f; // 2 segundos
    private const float WallHealPercent = 15f; // porcentaje que cura el aguacate (fijo)
    private float bossShootTimer = 0f;
    private const float BossShootInterval = 1.5f;
    // Puntuación y niveles
    private const int ScorePerLevel = 100;       // Cada 100 pts subes 1 nivel
    private const int BossEveryNLevels = 5;      // Cada 5 niveles aparece un jefe
    private const int BossBulletDamageWall = 3;  // Daño que hace el disparo del ángel al muro
    private const float DropChance = 0.35f;     // Probabilidad de que un enemigo derrotado suelte aguacate (35%)
    // Audio
    private Sound? sndShoot, sndExplosion, sndPlayerHit, sndGameOver;
    private Music? musBg;
    private bool soundsLoaded = false;
    // Sprites opcionales
    private Texture2D texPlayer, texEnemy, texBoss, texWeaponDrop, texWall;
    private bool imagesLoaded = false;
    // Jefes: audio de "entrada" (saludo) y "muerte" (último aliento); imagen del jefe actual
    private Sound? bossSaludo, bossMuerte, bossBurla;
    private List<string> availableBosses = new();
    private Texture2D currentBossTexture;
    private List<string> bossesYaSalidos = new();
    private enum BossAudioState { None, PlayingSaludo, PlayingMuerte, PlayingBurla }
    private BossAudioState bossAudioState = BossAudioState.None;
    private float bossSaludoStartTime = 0f;
    private float bossMuerteTimer = 0f;
    private float bossBurlaTimer = 0f;
    private GameState returnToState = GameState.MainMenu;
    private int menuMainIndex = 0;
    private int menuPausedIndex = 0;
    private int menuGameOverIndex = 0;
    private int menuSettingsIndex = 0;
    private const float TrialDuration = 300f; // 5 minutos
    /// <summary>
    /// LoadTrialTime replaces this value at startup.
    /// </summary>
    private float trialTimeRemaining = 300f;
    private float trialTimeSaveTimer = 0f;
    private const float TrialTimeSaveInterval = 10f; // Guardar cada 10 segundos
    /// <summary>
    /// -1 means no rebind is pending. Values 0 to 7 index settingsLabels.
    /// </summary>
    private int settingsRebind = -1;
    private readonly string[] settingsLabels = { "Izquierda", "Derecha", "Disparar", "Bomba", "Barrera", "Pausa", "Volver", "Reiniciar" };
    private KeyManager keyManager = new KeyManager();
    private string keyInput = "";
    private string keyMessage = "";
    private bool keyValidating = false;
    private bool keyValidationDone = false; // Flag para evitar múltiples validaciones al inicio
    private bool keyValidationStarted = false;

    /// <summary>
    /// These read the size each time, so layouts follow window resizes and the fullscreen toggle.
    /// </summary>
    private int SW => GetScreenWidth();
    private int SH => GetScreenHeight();

    public void Run()
    {
        // 1) Usar la URL de assets obtenida del backend.
        AssetDownloader.SetAssetsBaseUrlFromBackend(keyManager.AssetsBaseUrl);
        // 2) Si falla la verificación de integridad, borrar carpetas locales para forzar la descarga; si no, verificar normalmente
        if (!AssetDownloader.VerifyIntegrityAsync().GetAwaiter().GetResult())
        {
            AssetDownloader.DeleteLocalAssetFoldersAndManifest();
            Log.Write("Verificando assets...");
            AssetDownloader.EnsureAssetsAsync().GetAwaiter().GetResult();
            DiscoverBossesAsync().GetAwaiter().GetResult();
            // This runs after DiscoverBossesAsync, so the boss files it downloads are already on
            // disk when the manifest is written.
            AssetDownloader.SaveManifestFromCurrentAssetsAsync().GetAwaiter().GetResult();
            // Raylib loads only after the assets are in place.
            LoadSounds();
            LoadImages();
        }
        else
        {
            Log.Write("Verificando assets...");
            AssetDownloader.EnsureAssetsAsync().GetAwaiter().GetResult();
            DiscoverBossesAsync().GetAwaiter().GetResult();
            AssetDownloader.SaveManifestFromCurrentAssetsAsync().GetAwaiter().GetResult();
            LoadSounds();
            LoadImages();
        }
        
        // Cargar tiempo de prueba restante si no hay key válida
        LoadTrialTime();
        // No salir con Escape; así no se interrumpe la validación en linea
        SetExitKey(KeyboardKey.Null);

        while (!WindowShouldClose())
        {
            Update();
            // CloseWindow can be called from the main menu or from ValidateKeyOnMenuStart.
            // IsWindowReady then keeps Draw from running against a closed window.
            if (IsWindowReady()) Draw(); // "Salir" closes the window inside Update
        }
        
        // Guardar el tiempo de prueba restante
        SaveTrialTime();
    }

    /// <summary>Nivel discreto según puntuación: cada 100 pts = 1 nivel (nivel 1 = 0–99 pts).</summary>
    private int GetLevelFromScore()
    {
        // Integer division gives the level. For example, 250 points is 1 + 2 = level 3.
        return 1 + score / ScorePerLevel;
    }

    /// <summary>Multiplicador de velocidad de enemigos (cada nivel avanzado es más rápido).</summary>
    private float GetEnemySpeedMultiplier()
    {
        return 1f + (level - 1) * 0.08f; // nivel 2 = 1.08x, nivel 5 = 1.32x, nivel 10 = 1.72x
    }

    private void UpdateLevelAndSpeed()
    {
        level = GetLevelFromScore();
        // Más nivel = algo más rápido entre oleadas
        float levelBonus = (level - 1) * 0.03f; // -0.03 s por nivel de entre oleadas
        // The interval falls 0.03 s per level from 1.2 s. Level 17 gives 0.72 s, and level 18
        // would give 0.69 s, so from level 18 on it stays at the 0.7 s floor.
        spawnInterval = Math.Max(MinSpawnInterval, BaseSpawnInterval - levelBonus);
    }

    private void Update()
    {
        if (state == GameState.Settings)
        {
            UpdateSettings();
            return;
        }
        if (state == GameState.MainMenu)
        {
            // Validar key guardada al inicio (después de que se abra el juego)
            if (!keyValidationDone && !keyValidationStarted && keyManager.ValidatedKey != null)
            {
                keyValidationStarted = true;
                _ = ValidateKeyOnMenuStart();
            }
            UpdateMainMenu();
            return;
        }
        if (state == GameState.Guide) { UpdateGuide(); return; }
        if (state == GameState.EnterKey)
        {
            UpdateEnterKey();
            return;
        }
        if (state == GameState.Paused)
        {
            UpdatePaused();
            return;
        }
        if (state == GameState.GameOver)
        {
            int btnW = 260, btnH = 28;
            int cx = SW / 2;
            int r1cy = SH / 2 + 40;
            int r2cy = SH / 2 + 70;
            if (IsKeyPressed(KeyboardKey.Up))
                menuGameOverIndex = (menuGameOverIndex - 1 + 2) % 2;
            if (IsKeyPressed(KeyboardKey.Down))
                menuGameOverIndex = (menuGameOverIndex + 1) % 2;
            if (IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter))
            {
                if (menuGameOverIndex == 0) { ResetGame(); state = GameState.Playing; }
                else { state = GameState.MainMenu; }
                return;
            }
            // Restart and Back here are the rebindable keys, separate from the fixed Enter that
            // selects the highlighted item.
            if (IsKeyPressed(Settings.Restart)) { ResetGame(); state = GameState.Playing; }
            if (IsKeyPressed(Settings.Back)) { state = GameState.MainMenu; }
            var mouse = GetMousePosition();
            // These hit boxes use the same centres (row top + btnH / 2) as the game-over buttons
            // in Draw. Both places must change together.
            if (CheckButton(mouse, cx, r1cy + btnH / 2, btnW, btnH)) menuGameOverIndex = 0;
            else if (CheckButton(mouse, cx, r2cy + btnH / 2, btnW, btnH)) menuGameOverIndex = 1;
            if (IsMouseButtonPressed(MouseButton.Left))
            {
                if (CheckButton(mouse, cx, r1cy + btnH / 2, btnW, btnH)) { ResetGame(); state = GameState.Playing; }
                else if (CheckButton(mouse, cx, r2cy + btnH / 2, btnW, btnH)) state = GameState.MainMenu;
            }
            return;
        }
        if (IsKeyPressed(Settings.Pause)) { state = GameState.Paused; return; }
        if (gameOver) { state = GameState.GameOver; return; }

        // ---- Lógica del juego (estado Playing) ----
        
        // Control de tiempo de prueba si no hay key válida
        if (!keyManager.IsKeyValid)
        {
            float dt = GetFrameTime();
            // The countdown runs only in the Playing state. By this point Settings, menus, key
            // entry, Paused and GameOver have already returned, so none of them consume trial
            // time.
            trialTimeRemaining -= dt;
            
            // Verificar límite de seguridad: no puede ser mayor a 300 segundos
            if (trialTimeRemaining > TrialDuration)
            {
                Log.Write($"⚠ ADVERTENCIA DE SEGURIDAD: Tiempo ({trialTimeRemaining}s) excede el máximo ({TrialDuration}s) - Limitando al máximo");
                trialTimeRemaining = TrialDuration;
            }
            
            // Guardar tiempo periódicamente (cada 10 segundos)
            trialTimeSaveTimer += dt;
            // The time is saved at most every 10 s and also on exit from Run. LoadTrialTime
            // subtracts real time since the last save, so a lost interval is still charged on the
            // next start.
            if (trialTimeSaveTimer >= TrialTimeSaveInterval)
            {
                SaveTrialTime();
                trialTimeSaveTimer = 0f;
            }
            
            // Si se acabó el tiempo, mostrar pantalla para ingresar key
            if (trialTimeRemaining <= 0f)
            {
                state = GameState.EnterKey;
                return;
            }
        }
        
        // Verificar game over (vidas agotadas o muro destruido)
        if (lives <= 0 || wall.IsDestroyed)
        {
            // Si hay burla del jefe, mostrarla antes de game over
            if (bossAudioState == BossAudioState.PlayingBurla)
            {
                bossBurlaTimer += GetFrameTime();
                if (bossBurla == null || !IsSoundPlaying(bossBurla.Value) || bossBurlaTimer >= 6f)
                {
                    gameOver = true;
                    bossAudioState = BossAudioState.None;
                    bossBurlaTimer = 0f;
                    if (musBg != null) ResumeMusicStream(musBg.Value);
                }
                return; // No continuar con el juego normal durante la burla
            }
        }

        // Nivel y velocidad según puntuación (nivel 1 = 0–99, nivel 2 = 100–199, etc.; más nivel = más rápido).
        UpdateLevelAndSpeed();

        player.Update();

        // Disparo: activo por estar pulsando la tecla (mantener presionado), con cadencia por cooldown
        bool bossSaludoActivo = bossAudioState == BossAudioState.None; // durante saludo no puedes disparar
        if (IsKeyDown(Settings.Shoot) && bossSaludoActivo)
        {
            var shots = player.TryShoot(true);
            foreach (var b in shots)
            {
                // A spread shot can return several bullets, and each one plays the shot sound.
                bullets.Add(b);
                PlaySound(ref sndShoot);
            }
        }

        // Actualizar y limpiar balas fuera de pantalla
        foreach (var b in bullets)
            b.Update();
        bullets.RemoveAll(b => b.IsOffScreen());

        // Spawn de enemigos (no durante la pelea con el jefe, para no duplicar)
        if (boss == null)
        {
            // No enemies spawn while a boss exists, including during its death clip. After
            // ResetGame, spawnTimer is 0, so the first enemy appears on the first Playing frame.
            spawnTimer -= GetFrameTime();
            if (spawnTimer <= 0f)
            {
                spawnTimer = spawnInterval; // Velocidad de aparición según nivel/puntuación
                // X is drawn from [50, SW - 50), which keeps spawns 50 px away from both edges.
                float x = 50 + random.NextSingle() * (SW - 100);
                enemies.Add(new Enemy(x, -20f, GetEnemySpeedMultiplier()));
            }
        }

        // Timer de protección del muro
        if (wallProtectedTimer > 0f)
        {
            wallProtectedTimer -= GetFrameTime();
            if (wallProtectedTimer < 0f) wallProtectedTimer = 0f;
        }

        // Actualizar enemigos y quitar los que salen por la parte inferior (daño al muro)
        foreach (var e in enemies)
            e.Update();
        for (int i = enemies.Count - 1; i >= 0; i--)
        {
            if (enemies[i].IsOffScreen())
            {
                // Solo hacer daño si el muro no está protegido
                if (wallProtectedTimer <= 0f)
                {
                    wall.TakeDamage(1);
                }
                // Si está protegido, el enemigo simplemente se va sin hacer daño
                enemies.RemoveAt(i);
            }
        }

        // Aparece un jefe cada 5 niveles (nivel 5, 10, 15, 20…); diferente al enemigo normal
        if (boss == null && level >= BossEveryNLevels && level % BossEveryNLevels == 0 && level > lastBossLevelSpawned)
        {
            string selectedBoss = SelectNextBoss();
            boss = new Boss(SW / 2f, 120f, level, selectedBoss);
            LoadBossAssets(selectedBoss);
            lastBossLevelSpawned = level;
            // Reproducir audio de entrada "saludo" (no puedes disparar mientras suena)
            if (bossSaludo != null)
            {
                if (musBg != null) PauseMusicStream(musBg.Value);
                Raylib.PlaySound(bossSaludo.Value);
                bossAudioState = BossAudioState.PlayingSaludo;
                bossSaludoStartTime = (float)GetTime();
            }
            else
                bossAudioState = BossAudioState.None;
        }

        // Terminar bloqueo por saludo (cuando termine el audio o duración máxima)
        if (bossAudioState == BossAudioState.PlayingSaludo)
        {
            bool done = false;
            if (bossSaludo != null && !IsSoundPlaying(bossSaludo.Value))
                done = true;
            // An 8 s cap ends the greeting even if IsSoundPlaying keeps reporting true.
            if ((float)GetTime() - bossSaludoStartTime >= 8f) // 8 s máx
                done = true;
            if (done)
            {
                bossAudioState = BossAudioState.None;
                if (musBg != null) ResumeMusicStream(musBg.Value);
            }
        }
        else if (bossAudioState == BossAudioState.PlayingMuerte)
        {
            bossMuerteTimer += GetFrameTime();
        }
        else if (bossAudioState == BossAudioState.PlayingBurla)
        {
            if (bossBurla != null && !IsSoundPlaying(bossBurla.Value))
                bossAudioState = BossAudioState.None;
        }

        // Jefe: movimiento, disparo de abajo hacia arriba y espadas fuera de sincronía
        if (boss != null)
        {
            // Durante el saludo: solo visualización, nada se mueve ni se puede disparar
            if (bossSaludoActivo)
            {
                boss.Update();
            }
            
            if (boss != null && bossSaludoActivo)
            {
                bossShootTimer -= GetFrameTime();
                if (bossShootTimer <= 0f)
                {
                    bossShootTimer = BossShootInterval;
                    // The shot starts 45 px below the boss centre. The timer starts at its
                    // leftover value, so the first shot can come on the first frame after the
                    // greeting.
                    bullets.Add(new Bullet(new Vector2(boss.Position.X, boss.Position.Y + 45), false));
                }
            }
            
            // While the death clip plays, the dead boss stays assigned and drawn. Reward, wall
            // restore and removal happen once, either after the clip ends, after 6 s, or at once
            // when there is no death clip.
            if (boss != null && boss.IsDead)
            {
                // Inicio de la muerte: bloquear hasta que termine el audio de muerte
                if (bossAudioState == BossAudioState.PlayingMuerte)
                {
                    if (bossMuerte == null || !IsSoundPlaying(bossMuerte.Value) || bossMuerteTimer >= 6f)
                    {
                        // Example: killing the level-10 boss gives 150 + 10*25 = 400 points.
                        score += 150 + level * 25;
                        wall.FullRestore(); // muro 100 % al matar al jefe
                        boss = null;
                        bossAudioState = BossAudioState.None;
                        bossMuerteTimer = 0f;
                        if (musBg != null) ResumeMusicStream(musBg.Value);
                    }
                }
                else if (bossAudioState == BossAudioState.None)
                {
                    if (bossMuerte != null)
                    {
                        if (musBg != null) PauseMusicStream(musBg.Value);
                        Raylib.PlaySound(bossMuerte.Value);
                        bossAudioState = BossAudioState.PlayingMuerte;
                        bossMuerteTimer = 0f;
                    }
                    else
                    {
                        score += 150 + level * 25;
                        wall.FullRestore(); // muro 100 % al matar al jefe
                        boss = null;
                    }
                }
            }
        }

        // Actualizar pickups (power-ups)
        foreach (var p in pickups)
        {
            p.Update();
        }

        // Bounds del muro y jugador (para colisiones) — muro arriba y abajo, solo limitado por el muro
        Rectangle wallBound = wall.GetBounds();
        Rectangle playerBound = player.GetBounds();
        float wallTop = wallBound.Y; // Borde superior del muro, los pickups se detienen aquí

        // Pickups: los power-ups caen hasta el muro; si se detienen en el muro = curación, si el muro desaparece = desaparecen
        for (int i = pickups.Count - 1; i >= 0; i--)
        {
            if (pickups[i].PickupType == WeaponPickup.Type.WallHeal)
            {
                var pickupBound = pickups[i].GetBounds();
                bool atWall = pickupBound.Y + pickupBound.Height >= wallTop;
                bool offScreen = pickups[i].IsOffScreen(); // Siempre debe ser false para WallHeal, pero por seguridad

                if (atWall || offScreen) // toca el muro o se sale de la pantalla
                {
                    // A fixed 15 % is applied per pickup that lands, whatever the wall's current
                    // health.
                    wall.HealPercent(WallHealPercent);
                    pickups.RemoveAt(i);
                }
            }
        }
        // Eliminar pickups que salen de pantalla (para otros tipos de pickups)
        pickups.RemoveAll(p => p.IsOffScreen());

        // Colisión balas del jugador vs enemigos
        for (int i = bullets.Count - 1; i >= 0; i--)
        {
            if (!bullets[i].IsPlayerBullet) continue;
            var bb = bullets[i].GetBounds();

            for (int j = enemies.Count - 1; j >= 0; j--)
            {
                if (!CheckCollisionRecs(bb, enemies[j].GetBounds())) continue;
                bullets.RemoveAt(i);
                Vector2 dropPos = enemies[j].Position;
                enemies.RemoveAt(j);
                score += 10;
                PlaySound(ref sndExplosion);
                // Algunos enemigos dejan caer dulce de naranja que cura el muro y da mejora de armas
                if (random.NextSingle() < DropChance)
                    pickups.Add(new WeaponPickup(dropPos.X, dropPos.Y, WeaponPickup.Type.WallHeal, GetEnemySpeedMultiplier()));
                break;
            }
        }

        // Colisión balas jugador vs jefe
        if (boss != null && bossSaludoActivo)
        {
            for (int i = bullets.Count - 1; i >= 0; i--)
            {
                // Each player bullet that touches the boss deals 5 damage and is consumed. After
                // the killing hit the loop stops, so the remaining bullets are kept.
                if (!bullets[i].IsPlayerBullet || !CheckCollisionRecs(bullets[i].GetBounds(), boss.GetBounds())) continue;
                bullets.RemoveAt(i);
                boss.TakeDamage(5);
                PlaySound(ref sndExplosion);
                if (boss.IsDead) break;
            }
        }

        // Colisiones: disparos del ángel contra el muro y contra el jugador
        for (int i = bullets.Count - 1; i >= 0; i--)
        {
            if (bullets[i].IsPlayerBullet) continue;
            var bb = bullets[i].GetBounds();

            // Disparo del ángel contra el muro (daña el muro)
            if (CheckCollisionRecs(bb, wallBound))
            {
                bullets.RemoveAt(i);
                // Solo hacer daño si el muro no está protegido
                if (wallProtectedTimer <= 0f)
                {
                    wall.TakeDamage(BossBulletDamageWall);
                }
                continue;
            }

            // Disparo del ángel contra el jugador (daña al jugador)
            if (CheckCollisionRecs(bb, playerBound))
            {
                bullets.RemoveAt(i);
                // The bullet is removed before these checks, so it is consumed even when the
                // barrier or a shield absorbs it. The barrier is checked first so that it never
                // uses up a shield.
                if (player.BarrierActive) continue; // Barrera activa, no daña
                if (player.ConsumeShield()) continue; // Escudo absorbe
                lives--;
                PlaySound(ref sndPlayerHit);
                if (lives <= 0)
                {
                    if (boss != null && bossBurla != null)
                    {
                        if (musBg != null) PauseMusicStream(musBg.Value);
                        Raylib.PlaySound(bossBurla.Value);
                        bossAudioState = BossAudioState.PlayingBurla;
                        bossBurlaTimer = 0f;
                    }
                    else
                    {
                        gameOver = true;
                        PlaySound(ref sndGameOver);
                    }
                }
            }
        }
        
        // Usar bomba (tecla configurable si tiene)
        if (IsKeyPressed(Settings.Bomb) && player.TryUseBomb())
        {
            PlaySound(ref sndExplosion);
            // Eliminar todos los enemigos en pantalla
            // Algunos enemigos pueden dejar caer power-ups cuando explotan con la bomba
            foreach (var e in enemies)
            {
                if (random.NextSingle() < DropChance)
                {
                    var pos = e.Position;
                    pickups.Add(new WeaponPickup(pos.X, pos.Y, WeaponPickup.Type.WallHeal, GetEnemySpeedMultiplier()));
                }
            }
            enemies.Clear();
            // NO eliminar disparos del jefe - el jefe sigue disparando durante la bomba
        }

        // Usar barrera (tecla configurable) - protege el muro, no al jugador
        if (IsKeyPressed(Settings.Barrier) && player.TryUseBarrier())
        {
            // A second use restarts the full 2 s instead of adding to it.
            wallProtectedTimer = WallProtectionDuration;
        }

        // Colisión jugador vs enemigo (el escudo o la barrera absorben el choque)
        for (int i = enemies.Count - 1; i >= 0; i--)
        {
            if (!CheckCollisionRecs(playerBound, enemies[i].GetBounds())) continue;
            enemies.RemoveAt(i);
            if (player.BarrierActive) break; // Barrera activa, no daña
            if (player.ConsumeShield()) break;
            lives--;
            PlaySound(ref sndPlayerHit);
            if (lives <= 0)
            {
                if (boss != null && bossBurla != null)
                {
                    if (musBg != null) PauseMusicStream(musBg.Value);
                    Raylib.PlaySound(bossBurla.Value);
                    bossAudioState = BossAudioState.PlayingBurla;
                    bossBurlaTimer = 0f;
                    break; // Salir del loop para mostrar la burla
                }
                else
                {
                    gameOver = true;
                    PlaySound(ref sndGameOver);
                    break;
                }
            }
            break;
        }

        // Colisión jugador vs jefe (el escudo o la barrera absorben el choque)
        if (boss != null && CheckCollisionRecs(playerBound, boss.GetBounds()) && !player.BarrierActive && !player.ConsumeShield())
        {
            lives--;
            PlaySound(ref sndPlayerHit);
            if (lives <= 0)
            {
                if (boss != null && bossBurla != null)
                {
                    if (musBg != null) PauseMusicStream(musBg.Value);
                    Raylib.PlaySound(bossBurla.Value);
                    bossAudioState = BossAudioState.PlayingBurla;
                    bossBurlaTimer = 0f;
                }
                else
                {
                    gameOver = true;
                    PlaySound(ref sndGameOver);
                }
            }
        }

        // Recoger pickups (escudo antes que recuperar el muro)
        for (int i = pickups.Count - 1; i >= 0; i--)
        {
            if (!CheckCollisionRecs(playerBound, pickups[i].GetBounds())) continue;
            var pickupType = pickups[i].PickupType;
            if (pickupType == WeaponPickup.Type.RapidFire || pickupType == WeaponPickup.Type.Spread)
            {
                // Mejora de armas: en vez de aplicar efecto, upgrade del arma
                player.ApplyWeaponUpgrade(pickupType == WeaponPickup.Type.RapidFire ? Player.WeaponUpgrade.Rapid : Player.WeaponUpgrade.Spread);
            }
            else if (pickupType == WeaponPickup.Type.WallHeal)
            {
                // Power-ups: desde bomba, barrera, escudo (20 %), disparo rápido, disparo triple
                var options = new List<WeaponPickup.Type>();
                if (!player.HasBomb) options.Add(WeaponPickup.Type.Bomb);
                if (!player.HasBarrier) options.Add(WeaponPickup.Type.Barrier);
                options.Add(WeaponPickup.Type.Shield);
                options.Add(WeaponPickup.Type.RapidFire);
                options.Add(WeaponPickup.Type.Spread);
                var rewardType = options[random.Next(options.Count)];
                if (rewardType == WeaponPickup.Type.RapidFire || rewardType == WeaponPickup.Type.Spread)
                    player.ApplyWeaponUpgrade(rewardType == WeaponPickup.Type.RapidFire ? Player.WeaponUpgrade.Rapid : Player.WeaponUpgrade.Spread);
                else
                    player.ApplyPickup(rewardType);
            }
            else
            {
                player.ApplyPickup(pickupType);
            }
            pickups.RemoveAt(i);
        }

        // Wall destruido = game over definitivo (ocurre si el muro llega a 0)
        if (wall.IsDestroyed)
        {
            if (boss != null && bossBurla != null)
            {
                if (musBg != null) PauseMusicStream(musBg.Value);
                Raylib.PlaySound(bossBurla.Value);
                bossAudioState = BossAudioState.PlayingBurla;
                bossBurlaTimer = 0f;
            }
            else
            {
                gameOver = true;
                PlaySound(ref sndGameOver);
            }
        }
    }

    private void UpdateMainMenu()
    {
        // No abrir menú ni salir hasta que la validación termine con éxito.
        if (IsKeyPressed(KeyboardKey.Escape))
            return;
        int btnW = 280, btnH = 44;
        // The button layout (start SH/2 - 70, step 52, five items in this order) must match
        // DrawMainMenu.
        int cx = SW / 2, startY1 = SH / 2 - 70, gap = 52;
        var mouse = GetMousePosition();
        if (IsKeyPressed(KeyboardKey.Up))
            menuMainIndex = (menuMainIndex - 1 + 5) % 5;
        if (IsKeyPressed(KeyboardKey.Down))
            menuMainIndex = (menuMainIndex + 1) % 5;
        if (IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter))
        {
            if (menuMainIndex == 0) StartGame();
            else if (menuMainIndex == 1) state = GameState.Guide;
            else if (menuMainIndex == 2) { returnToState = GameState.MainMenu; state = GameState.Settings; menuSettingsIndex = 0; }
            else if (menuMainIndex == 3) { Settings.Fullscreen = !Settings.Fullscreen; ToggleFullscreen(); Settings.Save(); }
            else if (menuMainIndex == 4) CloseWindow();
            return;
        }
        if (IsMouseButtonPressed(MouseButton.Left))
        {
            if (CheckButton(mouse, cx, startY1, btnW, btnH)) StartGame();
            else if (CheckButton(mouse, cx, startY1 + gap, btnW, btnH)) state = GameState.Guide;
            else if (CheckButton(mouse, cx, startY1 + gap * 2, btnW, btnH)) { returnToState = GameState.MainMenu; state = GameState.Settings; menuSettingsIndex = 0; }
            else if (CheckButton(mouse, cx, startY1 + gap * 3, btnW, btnH)) { Settings.Fullscreen = !Settings.Fullscreen; ToggleFullscreen(); Settings.Save(); }
            else if (CheckButton(mouse, cx, startY1 + gap * 4, btnW, btnH)) CloseWindow();
        }
        else
        {
            // Hover changes the selection only on frames without a click, so a click acts on the
            // button under the mouse.
            for (int i = 0; i < 5; i++)
                if (CheckButton(mouse, cx, startY1 + gap * i, btnW, btnH)) { menuMainIndex = i; break; }
        }
    }

    private void UpdateGuide()
    {
        if (IsKeyPressed(Settings.Back) || IsKeyPressed(KeyboardKey.Escape) || IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter)) { state = GameState.MainMenu; return; }
        // Same button geometry as DrawGuide.
        int btnW = 220, btnH = 36;
        int cx = SW / 2, cy = SH - 60;
        if (IsMouseButtonPressed(MouseButton.Left) && CheckButton(GetMousePosition(), cx, cy, btnW, btnH))
            state = GameState.MainMenu;
    }

    /// <summary>
    /// Update calls this every frame and does not wait for it. keyValidating blocks the later calls
    /// while a validation, including the 1.5 s delay, is still awaited. It is cleared only after
    /// the result is handled, so a second Enter cannot start a parallel validation.
    /// </summary>
    private async void UpdateEnterKey()
    {
        if (keyValidating) return;
        
        // Capturar entrada de texto
        int key = GetCharPressed();
        // GetCharPressed returns one queued character per call, so typing takes at most one
        // character per frame. 50 is the hard length limit for both typing and pasting.
        if (key > 0 && keyInput.Length < 50) // Límite de 50 caracteres para UUID
        {
            // Aceptar caracteres alfanuméricos, guiones, y cualquier carácter imprimible
            keyInput += (char)key;
            keyMessage = ""; // Limpiar mensaje al escribir
        }
        
        // Backspace
        if (IsKeyPressed(KeyboardKey.Backspace) && keyInput.Length > 0)
        {
            keyInput = keyInput.Substring(0, keyInput.Length - 1);
            keyMessage = ""; // Limpiar mensaje al borrar
        }
        
        // Ctrl+V para pegar
        if ((IsKeyDown(KeyboardKey.LeftControl) || IsKeyDown(KeyboardKey.RightControl)) && IsKeyPressed(KeyboardKey.V))
        {
            try
            {
                string clipboardText = ClipboardHelper.GetClipboardText();
                if (!string.IsNullOrEmpty(clipboardText))
                {
                    // Limpiar el texto (quitar espacios)
                    string cleaned = clipboardText.Trim();
                    // Aceptar todo el texto pegado (hasta el límite)
                    if (keyInput.Length + cleaned.Length <= 50)
                    {
                        keyInput += cleaned;
                    }
                    else
                    {
                        // Si excede el límite, pegar lo que quepa
                        int remaining = 50 - keyInput.Length;
                        if (remaining > 0)
                        {
                            keyInput += cleaned.Substring(0, Math.Min(remaining, cleaned.Length));
                        }
                    }
                    keyMessage = ""; // Limpiar mensaje al pegar
                }
            }
            catch
            {
                // Si falla la lectura del portapapeles, ignorar
            }
        }
        
        // Enter para validar la key
        if (IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter))
        {
            if (!string.IsNullOrWhiteSpace(keyInput))
            {
                keyValidating = true;
                keyMessage = "Validando...";
                
                // Typed characters are never trimmed on input, only pasted text is. This Trim
                // makes leading or trailing typed spaces irrelevant to validation.
                bool isValid = await keyManager.ValidateKeyAsync(keyInput.Trim());
                
                if (isValid)
                {
                    keyMessage = "Key válida! Juego desbloqueado.";
                    // Eliminar archivo de tiempo cuando se ingresa key válida
                    try
                    {
                        if (File.Exists(TrialTimeFile))
                            File.Delete(TrialTimeFile);
                    }
                    catch { }
                    // The player stays on this screen for 1.5 s, with input ignored because
                    // keyValidating is still true, before returning to Playing. The game in
                    // progress is kept as it was when the trial ran out.
                    await Task.Delay(1500); // Mostrar mensaje por 1.5 segundos
                    state = GameState.Playing;
                    keyInput = ""; // Limpiar el campo
                }
                else
                {
                    keyMessage = "Key inválida o ya usada. Intenta otra.";
                    keyInput = ""; // Limpiar el campo para que pueda escribir de nuevo
                }
                
                keyValidating = false;
            }
        }
        
        // ESC para volver al menú
        if (IsKeyPressed(KeyboardKey.Escape))
        {
            // Escape leaves the key screen for the main menu, and starting from there goes through
            // StartGame, which resets the game.
            state = GameState.MainMenu;
            keyInput = "";
            keyMessage = "";
        }
    }

    private void UpdatePaused()
    {
        int btnW = 280, btnH = 44;
        // Layout (start SH/2 - 90, step 50, four items) must match DrawPausedMenu.
        int cx = SW / 2, startY = SH / 2 - 90;
        if (IsKeyPressed(Settings.Pause) || IsKeyPressed(Settings.Back)) { state = GameState.Playing; return; }
        if (IsKeyPressed(KeyboardKey.Up))
            menuPausedIndex = (menuPausedIndex - 1 + 4) % 4;
        if (IsKeyPressed(KeyboardKey.Down))
            menuPausedIndex = (menuPausedIndex + 1) % 4;
        if (IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter))
        {
            if (menuPausedIndex == 0) state = GameState.Playing;
            else if (menuPausedIndex == 1) { ResetGame(); state = GameState.Playing; }
            else if (menuPausedIndex == 2) { returnToState = GameState.Paused; state = GameState.Settings; menuSettingsIndex = 0; }
            else if (menuPausedIndex == 3) state = GameState.MainMenu;
            return;
        }
        var mouse = GetMousePosition();
        if (IsMouseButtonPressed(MouseButton.Left))
        {
            if (CheckButton(mouse, cx, startY, btnW, btnH)) state = GameState.Playing;
            else if (CheckButton(mouse, cx, startY + 50, btnW, btnH)) { ResetGame(); state = GameState.Playing; }
            else if (CheckButton(mouse, cx, startY + 100, btnW, btnH)) { returnToState = GameState.Paused; state = GameState.Settings; menuSettingsIndex = 0; }
            else if (CheckButton(mouse, cx, startY + 150, btnW, btnH)) state = GameState.MainMenu;
        }
        else
        {
            if (CheckButton(mouse, cx, startY, btnW, btnH)) menuPausedIndex = 0;
            else if (CheckButton(mouse, cx, startY + 50, btnW, btnH)) menuPausedIndex = 1;
            else if (CheckButton(mouse, cx, startY + 100, btnW, btnH)) menuPausedIndex = 2;
            else if (CheckButton(mouse, cx, startY + 150, btnW, btnH)) menuPausedIndex = 3;
        }
    }

    private void UpdateSettings()
    {
        // While a rebind is pending, the next key pressed is taken and saved at once, whichever
        // key it is. The row index maps to settingsLabels and to the key array in DrawSettings, in
        // the same order.
        if (settingsRebind >= 0)
        {
            int key = GetKeyPressed();
            if (key > 0)
            {
                switch (settingsRebind)
                {
                    case 0: Settings.MoveLeft = (KeyboardKey)key; break;
                    case 1: Settings.MoveRight = (KeyboardKey)key; break;
                    case 2: Settings.Shoot = (KeyboardKey)key; break;
                    case 3: Settings.Bomb = (KeyboardKey)key; break;
                    case 4: Settings.Barrier = (KeyboardKey)key; break;
                    case 5: Settings.Pause = (KeyboardKey)key; break;
                    case 6: Settings.Back = (KeyboardKey)key; break;
                    case 7: Settings.Restart = (KeyboardKey)key; break;
                }
                Settings.Save();
                settingsRebind = -1;
            }
            return;
        }
        // Back returns to the screen that opened the settings, either the main menu or pause.
        if (IsKeyPressed(Settings.Back) || IsKeyPressed(KeyboardKey.Escape))
        {
            state = returnToState;
            return;
        }
        int rowH = 32;
        int startY = SH / 2 - 140;
        if (IsKeyPressed(KeyboardKey.Up))
            menuSettingsIndex = (menuSettingsIndex - 1 + 8) % 8;
        if (IsKeyPressed(KeyboardKey.Down))
            menuSettingsIndex = (menuSettingsIndex + 1) % 8;
        if (IsKeyPressed(KeyboardKey.Enter) || IsKeyPressed(KeyboardKey.KpEnter))
        {
            settingsRebind = menuSettingsIndex;
            return;
        }
        var mouse = GetMousePosition();
        if (IsMouseButtonPressed(MouseButton.Left))
        {
            for (int i = 0; i < 8; i++)
            {
                // The rows must match the rectangles drawn in DrawSettings.
                var r = new Rectangle(SW / 2f - 200, (float)(startY + i * rowH), 400, (float)(rowH - 4));
                if (CheckCollisionPointRec(mouse, r))
                {
                    settingsRebind = i;
                    menuSettingsIndex = i;
                    break;
                }
            }
            return;
        }
        for (int i = 0; i < 8; i++)
        {
            var r = new Rectangle(SW / 2f - 200, (float)(startY + i * rowH), 400, (float)(rowH - 4));
            if (CheckCollisionPointRec(mouse, r))
            {
                menuSettingsIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// cx and cy are the button centre, not its corner. Integer division trims odd sizes by one
    /// pixel.
    /// </summary>
    private static bool CheckButton(Vector2 mouse, int cx, int cy, int w, int h)
    {
        var r = new Rectangle(cx - w / 2, cy - h / 2, w, h);
        return CheckCollisionPointRec(mouse, r);
    }

    private void StartGame()
    {
        ResetGame();
        state = GameState.Playing;
    }

    #region Audio e imágenes (opcional: si el archivo existe en assets/)

    /// <summary>
    /// The flag is set before loading, so a later call never loads the clips a second time, even if
    /// some files were missing.
    /// </summary>
    private void LoadSounds()
    {
        if (soundsLoaded) return;
        soundsLoaded = true;
        
        string soundsPath = SoundsPath;
        if (!Directory.Exists(soundsPath))
        {
            // Fallback a assets locales si el downloader no funcionó
            soundsPath = "assets/sounds";
        }
        
            if (File.Exists(Path.Combine(soundsPath, "shoot.wav")))
                sndShoot = LoadSound(Path.Combine(soundsPath, "shoot.wav"));
            if (File.Exists(Path.Combine(soundsPath, "explosion.wav")))
                sndExplosion = LoadSound(Path.Combine(soundsPath, "explosion.wav"));
            if (File.Exists(Path.Combine(soundsPath, "player_hit.wav")))
                sndPlayerHit = LoadSound(Path.Combine(soundsPath, "player_hit.wav"));
            if (File.Exists(Path.Combine(soundsPath, "game_over.wav")))
                sndGameOver = LoadSound(Path.Combine(soundsPath, "game_over.wav"));
            if (File.Exists(Path.Combine(soundsPath, "music.ogg")))
            {
                musBg = LoadMusicStream(Path.Combine(soundsPath, "music.ogg"));
                // Music starts playing here, and UpdateMusicStream in Draw keeps it going every
                // frame.
                PlayMusicStream(musBg.Value);
            }
    }

    private async Task DiscoverBossesAsync()
    {
        availableBosses.Clear();
        
        // Obtener lista de jefes del servidor (o usar cache)
        string[] requiredFiles = new[] { "boss.png", "saludo.wav", "muerte.wav", "burla.wav" };
        var serverBosses = await AssetDownloader.GetBossListFromServerAsync();
        
        // Asegurar que todos los jefes del servidor estén descargados
        foreach (string bossName in serverBosses)
        {
            await AssetDownloader.EnsureBossAssetsAsync(bossName, requiredFiles);
        }
        
        string bossesPath = BossesPath;
        
        if (!Directory.Exists(bossesPath))
        {
            // Fallback local
            string localBossesPath = "assets/bosss";
            if (Directory.Exists(localBossesPath))
            {
                bossesPath = localBossesPath;
            }
        }
        
        // A boss is listed only if its folder has all four files after one more download attempt.
        // Folder names are used as boss names.
        if (Directory.Exists(bossesPath))
        {
            string[] bossDirectories = Directory.GetDirectories(bossesPath);
            foreach (string bossDir in bossDirectories)
            {
                string bossName = Path.GetFileName(bossDir);
                string bossImage = Path.Combine(bossDir, "boss.png");
                string bossSaludo = Path.Combine(bossDir, "saludo.wav");
                string bossMuerte = Path.Combine(bossDir, "muerte.wav");
                string bossBurla = Path.Combine(bossDir, "burla.wav");
                
                // Si falta algún archivo, intentar re-descargar
                if (!File.Exists(bossImage) || !File.Exists(bossSaludo) || 
                    !File.Exists(bossMuerte) || !File.Exists(bossBurla))
                {
                    await AssetDownloader.EnsureBossAssetsAsync(bossName, requiredFiles);
                }
                
                // Verificar que tenga todos los archivos necesarios
                if (File.Exists(bossImage) && File.Exists(bossSaludo) && 
                    File.Exists(bossMuerte) && File.Exists(bossBurla))
                {
                    availableBosses.Add(bossName);
                }
            }
        }
        
        // Si no hay jefes disponibles, agregar uno por defecto si existe
        if (availableBosses.Count == 0)
        {
            // This keeps the list non-empty, so SelectNextBoss always has something to return.
            availableBosses.Add("default"); // Usará assets/images/boss.png y assets/sounds/*
        }
    }
    
    private void LoadBossAssets(string bossName)
    {
        // Descargar sonidos y textura anteriores si existen
        if (bossSaludo != null) UnloadSound(bossSaludo.Value);
        // The previous boss's clips and texture are released before new ones load. The fields are
        // then reset to null or default, so a missing file never leaves the previous boss's asset
        // in place.
        if (bossMuerte != null) UnloadSound(bossMuerte.Value);
        if (bossBurla != null) UnloadSound(bossBurla.Value);
        if (currentBossTexture.Id != 0) UnloadTexture(currentBossTexture);
        
        bossSaludo = null;
        bossMuerte = null;
        bossBurla = null;
        // Id 0 means "no texture", which Draw uses to fall back to the generic boss image.
        currentBossTexture = default(Texture2D);
        
        string bossesPath = BossesPath;
        if (!Directory.Exists(bossesPath))
        {
            bossesPath = "assets/bosss";
        }
        
        string bossDir = Path.Combine(bossesPath, bossName);
        if (Directory.Exists(bossDir))
        {
            // Cargar imagen del jefe
            string bossImage = Path.Combine(bossDir, "boss.png");
            if (File.Exists(bossImage))
                currentBossTexture = LoadTexture(bossImage);
            
            // Cargar sonidos del jefe
            string bossSaludoPath = Path.Combine(bossDir, "saludo.wav");
            if (File.Exists(bossSaludoPath))
                bossSaludo = LoadSound(bossSaludoPath);
            
            string bossMuertePath = Path.Combine(bossDir, "muerte.wav");
            if (File.Exists(bossMuertePath))
                bossMuerte = LoadSound(bossMuertePath);
            
            string bossBurlaPath = Path.Combine(bossDir, "burla.wav");
            if (File.Exists(bossBurlaPath))
                bossBurla = LoadSound(bossBurlaPath);
        }
        else
        {
            // Fallback al boss por defecto si no existe el directorio
            string defaultBoss = ImagesPath + "/boss.png";
            if (File.Exists(defaultBoss))
                currentBossTexture = LoadTexture(defaultBoss);
        }
    }
    
    /// <summary>
    /// Each boss appears once before any boss repeats. With 3 bosses, the first three fights show
    /// all three in random order, and the fourth starts a new round. ResetGame also clears
    /// bossesYaSalidos, so every game starts a fresh round.
    /// </summary>
    private string SelectNextBoss()
    {
        if (availableBosses.Count == 0)
            return "default";
        
        // Si ya salieron todos los jefes, reiniciar la lista
        if (bossesYaSalidos.Count >= availableBosses.Count)
        {
            bossesYaSalidos.Clear();
        }
        
        // Seleccionar un jefe que no haya salido aún
        var bossesDisponibles = availableBosses.Where(b => !bossesYaSalidos.Contains(b)).ToList();
        
        if (bossesDisponibles.Count > 0)
        {
            string selected = bossesDisponibles[random.Next(bossesDisponibles.Count)];
            bossesYaSalidos.Add(selected);
            return selected;
        }
        
        // Fallback: elegir cualquiera
        string fallback = availableBosses[random.Next(availableBosses.Count)];
        bossesYaSalidos.Add(fallback);
        return fallback;
    }

    private void LoadImages()
    {
        if (imagesLoaded) return;
        imagesLoaded = true;
        
        string imagesPath = ImagesPath;
        if (!Directory.Exists(imagesPath))
        {
            imagesPath = "assets/images";
        }
        
        // A missing file leaves default(Texture2D) with Id 0. Draw checks Id != 0 and passes null
        // instead.
        texPlayer = File.Exists(Path.Combine(imagesPath, "player.png")) ? LoadTexture(Path.Combine(imagesPath, "player.png")) : default;
        texEnemy = File.Exists(Path.Combine(imagesPath, "enemy.png")) ? LoadTexture(Path.Combine(imagesPath, "enemy.png")) : default;
        texBoss = File.Exists(Path.Combine(imagesPath, "boss.png")) ? LoadTexture(Path.Combine(imagesPath, "boss.png")) : default;
        texWeaponDrop = File.Exists(Path.Combine(imagesPath, "weapon_drop.png")) ? LoadTexture(Path.Combine(imagesPath, "weapon_drop.png")) : default;
        texWall = File.Exists(Path.Combine(imagesPath, "wall.png")) ? LoadTexture(Path.Combine(imagesPath, "wall.png")) : default;
    }

    private void PlaySound(ref Sound? snd)
    {
        // A sound that failed to load stays null and is skipped silently.
        if (snd != null) Raylib.PlaySound(snd.Value);
    }
    #endregion

    private void Draw()
    {
        // This is called every frame before the state branches, so the music stream keeps being
        // fed in menus too.
        if (musBg != null) UpdateMusicStream(musBg.Value);

        BeginDrawing();
        ClearBackground(new Color(15, 15, 35, 255));

        // Each early return must call EndDrawing to close the BeginDrawing above.
        if (state == GameState.MainMenu) { DrawMainMenu(); EndDrawing(); return; }
        if (state == GameState.Guide) { DrawGuide(); EndDrawing(); return; }
        if (state == GameState.Settings) { DrawSettings(); EndDrawing(); return; }
        if (state == GameState.EnterKey) { DrawEnterKey(); EndDrawing(); return; }

        // Paused and GameOver draw the frozen game underneath, and the semi-transparent overlays
        // are drawn on top of it.
        if (state == GameState.Playing || state == GameState.Paused || state == GameState.GameOver)
        {
            player.Draw(texPlayer.Id != 0 ? texPlayer : null);

            foreach (var b in bullets)
                b.Draw();
            foreach (var e in enemies)
                e.Draw(texEnemy.Id != 0 ? texEnemy : null);
            foreach (var p in pickups)
                p.Draw(texWeaponDrop.Id != 0 ? texWeaponDrop : null);
            if (boss != null)
            {
                // Priority is the texture for this boss, then the generic boss.png, then null so
                // that Boss.Draw uses its own fallback.
                Texture2D? tex = currentBossTexture.Id != 0 ? currentBossTexture : (texBoss.Id != 0 ? texBoss : null);
                boss.Draw(tex);
                // Barra de vida del jefe
                int barW = 200, barH = 12;
                DrawRectangle(SW / 2 - barW / 2, 50, barW, barH, DarkGray);
                // The fill width is the HP fraction of 200 px. For example, HP 30 of 120 gives 50
                // px.
                DrawRectangle(SW / 2 - barW / 2, 50, (int)(barW * (boss.HP / (float)boss.MaxHP)), barH, Red);
                DrawRectangleLines(SW / 2 - barW / 2, 50, barW, barH, White);
                
                // Mostrar nombre del jefe durante el saludo
                if (bossAudioState == BossAudioState.PlayingSaludo)
                {
                    string bossName = boss.Name.ToUpper();
                    int nameWidth = MeasureText(bossName, 32);
                    DrawText(bossName, SW / 2 - nameWidth / 2, SH / 2 - 50, 32, Yellow);
                }
            }

            wall.Draw(texWall.Id != 0 ? texWall : null, wallProtectedTimer > 0f, wallProtectedTimer);

            // Texto escalado con la ventana
            DrawText($"Score: {score}", 12, 12, 20, White);
            DrawText($"Lives: {lives}", 12, 36, 20, White);
            DrawText($"Level: {level}", 12, 60, 20, White);
            if (player.ShieldCount > 0)
                DrawText($"Escudo: {player.ShieldCount}", 120, 36, 18, SkyBlue);
            if (player.HasBomb)
                DrawText($"{Settings.KeyName(Settings.Bomb)}: Bomba", SW - 140, 12, 16, Orange);
            if (player.HasBarrier)
                DrawText($"{Settings.KeyName(Settings.Barrier)}: Barrera", SW - 140, 30, 16, Violet);
            
            // Mostrar tiempo restante si no hay key válida (siempre visible por encima de todo)
            if (!keyManager.IsKeyValid && trialTimeRemaining > 0f)
            {
                int minutes = (int)(trialTimeRemaining / 60f);
                int seconds = (int)(trialTimeRemaining % 60f);
                // Yellow is shown only at exactly 300 s; any time below that is red. For example,
                // 125.7 s shows "02:05" in red.
                Color timeColor = trialTimeRemaining < TrialDuration ? Red : Yellow;
                DrawText($"Tiempo prueba: {minutes:00}:{seconds:00}", SW - 200, SH - 30, 18, timeColor);
            }
        }

        if (state == GameState.Paused)
        {
            DrawRectangle(0, 0, SW, SH, new Color(0, 0, 0, 160));
            DrawPausedMenu();
        }
        if (state == GameState.GameOver)
        {
            DrawRectangle(0, 0, SW, SH, new Color(0, 0, 0, 180));
            DrawText("GAME OVER", SW / 2 - 120, SH / 2 - 50, 40, Red);
            DrawText($"Puntuación: {score}", SW / 2 - 80, SH / 2, 24, White);
            int btnW = 260, btnH = 28;
            int cx = SW / 2;
            int r1cy = SH / 2 + 40;
            int r2cy = SH / 2 + 70;
            DrawButton(cx, r1cy + btnH / 2, btnW, btnH, "Reiniciar", menuGameOverIndex == 0);
            DrawButton(cx, r2cy + btnH / 2, btnW, btnH, "Menú principal", menuGameOverIndex == 1);
            DrawText("↑↓ o ratón · ENTER seleccionar", SW / 2 - 120, SH - 30, 16, Gray);
        }
        EndDrawing();
    }

    private void DrawMainMenu()
    {
        DrawText("SPACE SHOOTER", SW / 2 - 180, SH / 4 - 40, 42, White);
        DrawText("Petro vs Capitalismo", SW / 2 - 120, SH / 4 + 15, 22, LightGray);
        int btnW = 280, btnH = 44, cx = SW / 2, startY = SH / 2 - 70, gap = 52;
        DrawButton(cx, startY, btnW, btnH, "Jugar", menuMainIndex == 0);
        DrawButton(cx, startY + gap, btnW, btnH, "Guía", menuMainIndex == 1);
        DrawButton(cx, startY + gap * 2, btnW, btnH, "Controles", menuMainIndex == 2);
        DrawButton(cx, startY + gap * 3, btnW, btnH, Settings.Fullscreen ? "Ventana" : "Pantalla completa", menuMainIndex == 3);
        DrawButton(cx, startY + gap * 4, btnW, btnH, "Salir", menuMainIndex == 4);
        DrawText("↑↓ o ratón · ENTER seleccionar", SW / 2 - 120, SH - 30, 16, Gray);
    }

    private void DrawGuide()
    {
        DrawText("CÓMO JUGAR", SW / 2 - 100, 70, 32, Gold);
        int y = 116;
        int lineH = 24;
        int bodySize = 18;
        DrawText("Objetivo: Destruye enemigos, protege el muro y sobrevive. Cada 100 pts subes de nivel.", 24, y, bodySize, White);
        y += lineH;
        DrawText("Cada 5 niveles aparece un jefe. Si pierdes todas las vidas o el muro llega a 0, pierdes.", 24, y, bodySize, White);
        y += lineH + 8;
        DrawText("Controles:", 24, y, bodySize, SkyBlue);
        y += lineH;
        DrawText($"  {Settings.KeyName(Settings.MoveLeft)} / {Settings.KeyName(Settings.MoveRight)}  Mover", 24, y, bodySize, LightGray);
        y += lineH;
        DrawText($"  {Settings.KeyName(Settings.Shoot)}  Disparar", 24, y, bodySize, LightGray);
        y += lineH;
        DrawText($"  {Settings.KeyName(Settings.Bomb)}  Bomba (elimina todos los enemigos)", 24, y, bodySize, Orange);
        y += lineH;
        DrawText($"  {Settings.KeyName(Settings.Barrier)}  Barrera (protege el muro unos segundos)", 24, y, bodySize, Violet);
        y += lineH + 8;
        DrawText("Power-ups (aguacates): Al destruir enemigos a veces caen. Al tomarlos curas el muro", 24, y, bodySize, White);
        y += lineH;
        DrawText("y obtienes una mejora (bomba, barrera, escudo, disparo rápido o triple).", 24, y, bodySize, White);
        y += lineH + 8;
        DrawText("Jefes: Cada 5 niveles aparece un jefe. Primero saluda (no puedes disparar).", 24, y, bodySize, White);
        y += lineH;
        DrawText("Luego combate. Si lo matas, ganas; si te mata o pierdes, el jefe se burla.", 24, y, bodySize, White);
        y += lineH + 12;
        int cx = SW / 2;
        int cy = SH - 60;
        DrawButton(cx, cy, 220, 36, "Volver al menú", false);
        DrawText("ENTER o ESC = Volver", SW / 2 - 80, SH - 22, 16, Gray);
    }

    private void DrawPausedMenu()
    {
        DrawText("PAUSA", SW / 2 - 60, SH / 2 - 130, 36, White);
        int btnW = 280, btnH = 44;
        int cx = SW / 2, startY = SH / 2 - 90;
        DrawButton(cx, startY, btnW, btnH, "Reanudar", menuPausedIndex == 0);
        DrawButton(cx, startY + 50, btnW, btnH, "Reiniciar partida", menuPausedIndex == 1);
        DrawButton(cx, startY + 100, btnW, btnH, "Controles", menuPausedIndex == 2);
        DrawButton(cx, startY + 150, btnW, btnH, "Menú principal", menuPausedIndex == 3);
        DrawText("↑↓ o ratón · ENTER seleccionar", SW / 2 - 120, SH - 30, 16, Gray);
    }

    private void DrawSettings()
    {
        DrawText("CONTROLES", SW / 2 - 80, SH / 2 - 180, 28, White);
        DrawText(settingsRebind >= 0 ? "Pulsa la nueva tecla..." : "↑↓ o ratón · ENTER cambiar · ESC volver", SW / 2 - 200, SH / 2 - 145, 16, LightGray);
        KeyboardKey[] keys = { Settings.MoveLeft, Settings.MoveRight, Settings.Shoot, Settings.Bomb, Settings.Barrier, Settings.Pause, Settings.Back, Settings.Restart };
        int rowH = 32;
        int startY = SH / 2 - 140;
        for (int i = 0; i < 8; i++)
        {
            int y = startY + i * rowH;
            // While a rebind is pending, only that row is highlighted. Otherwise the highlight
            // follows the navigation index.
            bool sel = (settingsRebind >= 0 && settingsRebind == i) || (settingsRebind < 0 && menuSettingsIndex == i);
            Color bg = sel ? new Color(90, 90, 140, 255) : new Color(40, 40, 60, 255);
            Color textCol = sel ? Gold : White;
            DrawRectangle(SW / 2 - 200, y, 400, (int)(rowH - 4), bg);
            DrawRectangleLines(SW / 2 - 200, y, 400, (int)(rowH - 4), sel ? Gold : White);
            DrawText(settingsLabels[i], SW / 2 - 190, y + 4, 18, textCol);
            DrawText(Settings.KeyName(keys[i]), SW / 2 + 80, y + 4, 18, Gold);
        }
    }

    private void DrawEnterKey()
    {
        DrawRectangle(0, 0, SW, SH, new Color(0, 0, 0, 200));
        
        // Título
        string title = "TIEMPO DE PRUEBA AGOTADO";
        int titleWidth = MeasureText(title, 36);
        DrawText(title, SW / 2 - titleWidth / 2, SH / 2 - 150, 36, Red);
        
        // Mensaje
        string msg = "Ingresa una key válida para continuar jugando";
        int msgWidth = MeasureText(msg, 22);
        DrawText(msg, SW / 2 - msgWidth / 2, SH / 2 - 100, 22, White);
        
        // Caja de texto para la key
        int inputBoxW = 400;
        int inputBoxH = 50;
        int inputBoxX = SW / 2 - inputBoxW / 2;
        int inputBoxY = SH / 2 - 30;
        
        DrawRectangle(inputBoxX, inputBoxY, inputBoxW, inputBoxH, new Color(40, 40, 60, 255));
        DrawRectangleLines(inputBoxX, inputBoxY, inputBoxW, inputBoxH, White);
        
        // Texto de la key (mostrar placeholder si está vacío)
        string displayText = keyInput;
        if (displayText.Length == 0 && !keyValidating)
            displayText = "Ingresa tu key aquí...";
        
        Color textColor = keyValidating ? Yellow : (keyInput.Length == 0 ? Gray : White);
        int textWidth = MeasureText(displayText, 20);
        int maxWidth = inputBoxW - 20;
        if (textWidth > maxWidth)
        {
            // Si el texto es muy largo, mostrar solo el final
            string shortText = displayText;
            // Leading characters are dropped until the text fits, so the end of a long key stays
            // visible.
            while (MeasureText(shortText, 20) > maxWidth && shortText.Length > 0)
            {
                shortText = shortText.Substring(1);
            }
            displayText = "..." + shortText;
        }
        
        DrawText(displayText, inputBoxX + 10, inputBoxY + 15, 20, textColor);
        
        // Cursor parpadeante
        if (!keyValidating && ((int)(GetTime() * 2) % 2 == 0))
        {
            int cursorX = inputBoxX + 10 + (keyInput.Length > 0 ? MeasureText(keyInput, 20) : 0);
            DrawLine(cursorX, inputBoxY + 10, cursorX, inputBoxY + inputBoxH - 10, White);
        }

        // Mensaje de estado
        if (!string.IsNullOrEmpty(keyMessage))
        {
            // The colour depends on the message prefix, which must match the success text set in
            // UpdateEnterKey.
            Color msgColor = keyMessage.StartsWith("Key válida") ? Green : Red;
            int stateMsgWidth = MeasureText(keyMessage, 18);
            DrawText(keyMessage, SW / 2 - stateMsgWidth / 2, inputBoxY + inputBoxH + 20, 18, msgColor);
        }
        
        // Instrucciones
        string inst = "Presiona ENTER para validar · ESC para cancelar";
        int instWidth = MeasureText(inst, 16);
        DrawText(inst, SW / 2 - instWidth / 2, SH - 60, 16, Gray);
    }

    private async Task ValidateKeyOnMenuStart()
    {
        if (keyValidationDone) return;
        
        // Esperar un poco para que el juego se abra primero
        await Task.Delay(1000);
        
        if (keyManager.ValidatedKey != null)
        {
            // 1) Validar MAC address primero
            bool macValid = await keyManager.ValidateMacAddressAsync();
            // The MAC check runs before the saved-key check. A mismatch closes the window without
            // touching keyValidationDone-dependent paths any further.
            if (!macValid)
            {
                // MAC no coincide - cerrar juego silenciosamente
                Log.Write("MAC address no coincide con BD - Cerrando juego silenciosamente");
                keyValidationDone = true;
                await Task.Delay(500);
                CloseWindow();
                return;
            }
            
            // 2) Validar que la key siga existiendo en BD (no sea fake)
            Log.Write("Validando key guardada después de iniciar el juego...");
            bool isStillValid = await keyManager.ValidateSavedKeyAsync();
            keyValidationDone = true;
            
            if (!isStillValid)
            {
                // Key no existe en BD o hay error
                string errorType = keyManager.KeyValidationError ?? "unknown";
                
                // Si es "not_found", cerrar juego silenciosamente
                if (errorType == "not_found")
                {
                    Log.Write("Key no encontrada en BD - Cerrando juego silenciosamente");
                    await Task.Delay(500);
                    CloseWindow();
                    return;
                }
                
                // Para otros errores (timeout, 500, excepciones), solo loggear
                // NO cerrar ni borrar la key guardada, solo no marcarla como válida
                // El usuario puede seguir jugando, pero la key no se marca como válida
                Log.Write($"Error de validación ({errorType}) - Permitiendo acceso temporalmente");
                // NO borrar la key guardada - puede ser un problema temporal de red
                // Solo mantener IsKeyValid = false para que use tiempo de prueba limitado
            }
            else
            {
                Log.Write("Key validada correctamente");
            }
        }
        else
        {
            keyValidationDone = true;
        }
    }

    private void DrawButton(int cx, int cy, int w, int h, string text, bool selected = false)
    {
        var bg = selected ? new Color(90, 90, 140, 255) : new Color(60, 60, 100, 255);
        var border = selected ? Gold : White;
        var textCol = selected ? Gold : White;
        DrawRectangle(cx - w / 2, cy - h / 2, w, h, bg);
        DrawRectangleLines(cx - w / 2, cy - h / 2, w, h, border);
        int tw = MeasureText(text, 22);
        DrawText(text, cx - tw / 2, cy - 11, 22, textCol);
    }

    /// <summary>
    /// This restores every per-game value. Trial time and key state are kept across restarts.
    /// </summary>
    private void ResetGame()
    {
        player = new Player();
        // The player is placed bottom-centre of the current window size.
        player.SetPosition(SW / 2f, SH - 40f);
        bullets.Clear();
        enemies.Clear();
        pickups.Clear();
        boss = null;
        wall = new Wall(25);
        wallProtectedTimer = 0f;
        lastBossLevelSpawned = 0;
        bossesYaSalidos.Clear(); // Reiniciar lista de jefes salidos al reiniciar
        score = 0;
        lives = 3;
        level = 1;
        gameOver = false;
        spawnTimer = 0f;
        spawnInterval = BaseSpawnInterval;
        bossAudioState = BossAudioState.None;
        bossSaludoStartTime = 0f;
        bossMuerteTimer = 0f;
        bossBurlaTimer = 0f;
    }
    
    /// <summary>
    /// A valid key skips loading. A missing, empty, malformed or unreadable file yields the full
    /// 300 s.
    /// </summary>
    private void LoadTrialTime()
    {
        if (keyManager.IsKeyValid)
        {
            return; // No necesita tiempo de prueba si tiene key válida
        }
        
        try
        {
            if (File.Exists(TrialTimeFile))
            {
                string content = File.ReadAllText(TrialTimeFile).Trim();
                
                if (string.IsNullOrEmpty(content))
                {
                    // Si está vacío, reiniciar a 300
                    trialTimeRemaining = TrialDuration;
                    return;
                }
                
                // Any content that is not exactly two parseable parts falls through to the else
                // branch, which grants the full 300 s.
                string[] parts = content.Split('|');
                if (parts.Length == 2 && 
                    float.TryParse(parts[0], out float savedTimeRemaining) &&
                    long.TryParse(parts[1], out long savedTimestamp))
                {
                    // Validar límite de seguridad: no puede ser mayor a 300 segundos
                    if (savedTimeRemaining > TrialDuration)
                    {
                        Log.Write($"⚠ ADVERTENCIA DE SEGURIDAD: Tiempo guardado ({savedTimeRemaining}s) excede el máximo ({TrialDuration}s) - Limitando al máximo");
                        savedTimeRemaining = TrialDuration;
                    }
                    
                    // Calcular cuánto tiempo ha pasado desde que se guardó (todo el tiempo transcurrido)
                    long currentTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    // Elapsed wall-clock seconds since the last save are always subtracted, so
                    // time spent with the game closed also counts. Example: the file holds "120|T"
                    // and the game starts again 90 s after T, which leaves 30 s. If the clock has
                    // been set back, elapsed is negative and the result rises, which the cap below
                    // holds at 300.
                    long elapsedSeconds = currentTimestamp - savedTimestamp;
                    
                    // Siempre restar el tiempo transcurrido completo (no depender del guardado)
                    trialTimeRemaining = Math.Max(0f, savedTimeRemaining - elapsedSeconds);
                    
                    // Validar el resultado final también
                    if (trialTimeRemaining > TrialDuration)
                    {
                        Log.Write($"⚠ ADVERTENCIA DE SEGURIDAD: Tiempo calculado ({trialTimeRemaining}s) excede el máximo ({TrialDuration}s) - Limitando al máximo");
                        trialTimeRemaining = TrialDuration;
                    }
                    
                    // Si se acabó, marcarlo como 0
                    if (trialTimeRemaining <= 0f)
                    {
                        trialTimeRemaining = 0f;
                    }
                }
                else
                {
                    // Si el archivo está corrupto, reiniciar a 300
                    trialTimeRemaining = TrialDuration;
                }
            }
            else
            {
                // Primera vez, 300 segundos
                trialTimeRemaining = TrialDuration;
            }
        }
        catch
        {
            // Si hay error, reiniciar a 300
            trialTimeRemaining = TrialDuration;
        }
    }
    
    /// <summary>
    /// A valid key skips saving. A failed write is logged and does not stop the game.
    /// </summary>
    private void SaveTrialTime()
    {
        if (keyManager.IsKeyValid)
        {
            return; // No guardar si tiene key válida
        }
        
        try
        {
            // Validar límite antes de guardar
            float timeToSave = Math.Min(trialTimeRemaining, TrialDuration);
            
            // Si el tiempo es mayor al máximo permitido, algo está mal - usar el máximo
            if (trialTimeRemaining > TrialDuration)
            {
                Log.Write($"⚠ ADVERTENCIA: Intento de guardar tiempo ({trialTimeRemaining}s) mayor al máximo ({TrialDuration}s) - Limitando");
                trialTimeRemaining = TrialDuration;
                timeToSave = TrialDuration;
            }
            
            if (!Directory.Exists(TempFolder))
                Directory.CreateDirectory(TempFolder);
            
            // Guardar tiempo restante y timestamp actual
            long currentTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // The file format is "<seconds remaining>|<unix seconds UTC>". The float is written
            // with the current culture, the same culture float.TryParse uses in LoadTrialTime. '|'
            // cannot occur in either number, so Split('|') always yields exactly two parts for a
            // file written here.
            string data = $"{timeToSave}|{currentTimestamp}";
            File.WriteAllText(TrialTimeFile, data);
        }
        catch (Exception ex)
        {
            Log.Write("Error al guardar tiempo de prueba: " + ex.Message);
        }
    }
}
