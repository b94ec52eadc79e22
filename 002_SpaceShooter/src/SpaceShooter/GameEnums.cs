namespace SpaceShooter
{
    /// <summary>
    /// Match types, numbered as gameTypeStr and the plain gameType checks count them.
    /// </summary>
    enum GameTypes
    {
        deathmatch = 0,
        teamDeathmatch = 1,
        fourCarriers = 2,
        teamFourCarriers = 3,
        teamSurvival = 4,
        nuclearMeltDown = 5,
        teamNuclearMeltDown = 6,
        theLongWeekend = 7,
        teamTheLongWeekend = 8,
    }

    /// <summary>
    /// Rows of the options screen, as its drawing numbers them: 4 to 9 from top to bottom, and
    /// the difficulty row at 20.
    /// </summary>
    enum MenuState
    {
        Start = 4,
        OptionsScreen = 5,
        Map = 6,
        Music = 7,
        PlayGame = 8,
        Exit = 9,
        Difficulty = 20,
    }

    /// <summary>
    /// Indices of levelOfDifficultyStr.
    /// </summary>
    enum Difficulty
    {
        Easy = 0,
        Normal = 1,
    }

    /// <summary>
    /// The super weapon a pickup hands a player (Player.superWeapon; 0 is none).
    /// </summary>
    enum superWeapons
    {
        radialShot = 1,
        spreadShot = 2,
        lightningThrower = 3,
        deathBullet = 4,
        mineShot = 5,
    }

    /// <summary>
    /// Left-bumper equipment (Player.LBOption), 1-based over equipmentStr: Shield, Jump, Boost.
    /// </summary>
    enum BumperOptions
    {
        shield = 1,
        respawn = 2,
        boost = 3,
    }
}
