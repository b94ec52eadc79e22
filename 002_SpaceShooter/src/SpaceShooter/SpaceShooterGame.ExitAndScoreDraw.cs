/*
 * Draws two screens of the game: the quit-confirmation dialog and the end-of-match score screen.
 * Both methods only issue SpriteBatch calls, so the caller must already have begun the shared
 * spriteBatch for the frame and must end it afterwards. Most text gets a drop shadow: the same
 * string is drawn in black at small offsets, then in color on top. The score screen calls
 * sortScores to get player numbers ordered by descending score. It writes the row positions for
 * the first four ranks into the matching player objects, then draws names, scores, teams and a
 * winner banner chosen by gameType.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SpaceShooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class SpaceShooterGame : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// Draws the quit dialog: a full-screen background, the question, and Yes/No hints whose
		/// button labels depend on whether the controlling player uses the keyboard or a gamepad.
		/// </summary>
		void EGDraw()
		{		    
            // The background goes first at the origin so every string drawn afterwards lands over
            // it.
            spriteBatch.Draw(EGbackground, new Vector2(0, 0), Color.White);
            //yes option in background
            if (!controllingPlayerIsKeyboard)
            {
                // Each hint is drawn three times: two black copies just left of the white one form
                // the shadow, and the white copy comes last so it sits on top when sprites are
                // drawn in call order. The leading newline moves the hint one font line below the
                // question, which is drawn at the same y of 260.
                spriteBatch.DrawString(menuFont, "\nA Yes        ", new Vector2(485, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\nA Yes        ", new Vector2(487, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\nA Yes        ", new Vector2(488, 260), Color.White);
            }
            else
            {
                // The keyboard label is longer than the gamepad one, so its x starts 20 pixels
                // further left (465 against 485) to keep the hint roughly aligned with the gamepad
                // version.
                spriteBatch.DrawString(menuFont, "\nEnter Yes        ", new Vector2(465, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\nEnter Yes        ", new Vector2(467, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\nEnter Yes        ", new Vector2(468, 260), Color.White);
            }
            
            //no option in background
            if (!controllingPlayerIsKeyboard)
            {
                // The leading spaces push "No" to the right of "Yes" while sharing almost the same
                // x. Here the black copies sit at 500 and 502, right of the white copy at 499, so
                // this shadow falls to the right rather than the left.
                spriteBatch.DrawString(menuFont, "\n               B No", new Vector2(502, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\n               B No", new Vector2(500, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\n               B No", new Vector2(499, 260), Color.White);
            }
            else
            {
                // The keyboard variant uses the same positions as the gamepad one; only the key
                // name changes.
                spriteBatch.DrawString(menuFont, "\n               Esc No", new Vector2(502, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\n               Esc No", new Vector2(500, 260), Color.Black);
                spriteBatch.DrawString(menuFont, "\n               Esc No", new Vector2(499, 260), Color.White);
            }

            // The question's shadow is offset vertically (y 257 and 259 around the white copy at
            // 260) instead of horizontally like the hints.
            spriteBatch.DrawString(menuFont, "Do you want to quit?", new Vector2(480, 257), Color.Black);
            spriteBatch.DrawString(menuFont, "Do you want to quit?", new Vector2(480, 259), Color.Black);
            spriteBatch.DrawString(menuFont, "Do you want to quit?", new Vector2(480, 260), Color.White);

            // The flare's state is advanced from inside the draw method, so its animation moves
            // once per drawn frame of this screen. Update runs before draw so the flare is
            // rendered in its new state.
            menuFlareUpdate();
            menuFlareDraw();
		}
		
		
		/// <summary>
		/// Draws the end-of-match score screen: headings, each active player's name and score on a
		/// row ordered by rank, team numbers in team modes, a winner banner, and extra
		/// single-player lines for game types 4 and 8.
		/// </summary>
		void SSDraw()
		{		    
            int[] scores;

            // Despite its name, scores receives player numbers (1 to 7) from sortScores, ordered
            // so that index 0 holds the player with the highest score.
            scores = sortScores(score1, score2, score3, score4, score5, score6);

            spriteBatch.Draw(SSbackground, new Vector2(0f, 0f), Color.White);

            // Positions are taken relative to the viewport's TitleSafeArea so the hint stays
            // inside the part of the screen a TV is expected to show.
            spriteBatch.DrawString(winnerFont, "Press A to Return to Menu", new Vector2(graphics.GraphicsDevice.Viewport.TitleSafeArea.X + 100, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 40), Color.Orange);
            // Column headings use a two-step shadow: black copies at (-2,+2) and (-1,+1) under the
            // white copy.
            spriteBatch.DrawString(winnerFont, "Player", new Vector2(SSdrawPosTop.X - 2, SSdrawPosTop.Y + 2), Color.Black);
            spriteBatch.DrawString(winnerFont, "Player", new Vector2(SSdrawPosTop.X - 1, SSdrawPosTop.Y + 1), Color.Black);
            spriteBatch.DrawString(winnerFont, "Player", SSdrawPosTop, Color.White);
            spriteBatch.DrawString(winnerFont, "Score", new Vector2(SSdrawScorePosTop.X - 2, SSdrawScorePosTop.Y + 2), Color.Black);
            spriteBatch.DrawString(winnerFont, "Score", new Vector2(SSdrawScorePosTop.X - 1, SSdrawScorePosTop.Y + 1), Color.Black);
            spriteBatch.DrawString(winnerFont, "Score", SSdrawScorePosTop, Color.White);
            // The Team heading appears only for game types 1, 2, 3, 6 and 7, the same set that
            // later draws team numbers and the team winner banner.
            if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
            {
                spriteBatch.DrawString(winnerFont, "Team", new Vector2(SSdrawTeamPosTop.X - 2, SSdrawTeamPosTop.Y + 2), Color.Black);
                spriteBatch.DrawString(winnerFont, "Team", new Vector2(SSdrawTeamPosTop.X - 1, SSdrawTeamPosTop.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, "Team", SSdrawTeamPosTop, Color.White);
            }

            // Each of the first four ranks is handled in turn. Whichever player number sits at
            // that rank receives the row-one (then row-two, and so on) name, score and team
            // positions. For example, if sortScores returns 2,1,3,… player2 gets the SSdrawPos1
            // positions and player1 gets SSdrawPos2.
            switch (scores[0])
            {
                case 1:
                    player1.namePos = SSdrawPos1;
                    player1.scorePos = SSdrawScorePos1;
                    player1.teamPos = SSdrawTeamPos1;
                    break;
                case 2:
                    player2.namePos = SSdrawPos1;
                    player2.scorePos = SSdrawScorePos1;
                    player2.teamPos = SSdrawTeamPos1;
                    break;
                case 3:
                    player3.namePos = SSdrawPos1;
                    player3.scorePos = SSdrawScorePos1;
                    player3.teamPos = SSdrawTeamPos1;
                    break;
                case 4:
                    player4.namePos = SSdrawPos1;
                    player4.scorePos = SSdrawScorePos1;
                    player4.teamPos = SSdrawTeamPos1;
                    break;
                // Player numbers 5, 6 and 7 match no case, because only player1 to player4 have
                // position fields here, so a rank holding one of them assigns no row.
                default:
                    break;
            }
            switch (scores[1])
            {
                case 1:
                    player1.namePos = SSdrawPos2;
                    player1.scorePos = SSdrawScorePos2;
                    player1.teamPos = SSdrawTeamPos2;
                    break;
                case 2:
                    player2.namePos = SSdrawPos2;
                    player2.scorePos = SSdrawScorePos2;
                    player2.teamPos = SSdrawTeamPos2;
                    break;
                case 3:
                    player3.namePos = SSdrawPos2;
                    player3.scorePos = SSdrawScorePos2;
                    player3.teamPos = SSdrawTeamPos2;
                    break;
                case 4:
                    player4.namePos = SSdrawPos2;
                    player4.scorePos = SSdrawScorePos2;
                    player4.teamPos = SSdrawTeamPos2;
                    break;
                default:
                    break;
            }
            switch (scores[2])
            {
                case 1:
                    player1.namePos = SSdrawPos3;
                    player1.scorePos = SSdrawScorePos3;
                    player1.teamPos = SSdrawTeamPos3;
                    break;
                case 2:
                    player2.namePos = SSdrawPos3;
                    player2.scorePos = SSdrawScorePos3;
                    player2.teamPos = SSdrawTeamPos3;
                    break;
                case 3:
                    player3.namePos = SSdrawPos3;
                    player3.scorePos = SSdrawScorePos3;
                    player3.teamPos = SSdrawTeamPos3;
                    break;
                case 4:
                    player4.namePos = SSdrawPos3;
                    player4.scorePos = SSdrawScorePos3;
                    player4.teamPos = SSdrawTeamPos3;
                    break;
                default:
                    break;
            }
            switch (scores[3])
            {
                case 1:
                    player1.namePos = SSdrawPos4;
                    player1.scorePos = SSdrawScorePos4;
                    player1.teamPos = SSdrawTeamPos4;
                    break;
                case 2:
                    player2.namePos = SSdrawPos4;
                    player2.scorePos = SSdrawScorePos4;
                    player2.teamPos = SSdrawTeamPos4;
                    break;
                case 3:
                    player3.namePos = SSdrawPos4;
                    player3.scorePos = SSdrawScorePos4;
                    player3.teamPos = SSdrawTeamPos4;
                    break;
                case 4:
                    player4.namePos = SSdrawPos4;
                    player4.scorePos = SSdrawScorePos4;
                    player4.teamPos = SSdrawTeamPos4;
                    break;
                default:
                    break;
            }
            // newPlayer acts as a threshold: player1 is drawn when it exceeds 1, player2 when it
            // exceeds 2, and so on. Each row reads the namePos, scorePos and teamPos set by the
            // switches above.
            if (newPlayer > 1)
            {
                spriteBatch.DrawString(winnerFont, player1.name, new Vector2(player1.namePos.X - 1, player1.namePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, player1.name, player1.namePos, Color.Yellow);
                // The score text comes from the score1 field, while the row position came from the
                // ranking.
                spriteBatch.DrawString(winnerFont, score1.ToString(), new Vector2(player1.scorePos.X - 1, player1.scorePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, score1.ToString(), player1.scorePos, Color.Yellow);
                // Team numbers are drawn only in the team game types. Players 1 and 2 show theirs
                // in white and players 3 and 4 in yellow.
                if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                {
                    spriteBatch.DrawString(winnerFont, p1Team.ToString(), new Vector2(player1.teamPos.X - 1, player1.teamPos.Y + 1), Color.Black);
                    spriteBatch.DrawString(winnerFont, p1Team.ToString(), player1.teamPos, Color.White);
                }
            }
            if (newPlayer > 2)
            {
                spriteBatch.DrawString(winnerFont, player2.name, new Vector2(player2.namePos.X - 1, player2.namePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, player2.name, player2.namePos, Color.Yellow);
                spriteBatch.DrawString(winnerFont, score2.ToString(), new Vector2(player2.scorePos.X - 1, player2.scorePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, score2.ToString(), player2.scorePos, Color.Yellow);
                if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                {
                    spriteBatch.DrawString(winnerFont, p2Team.ToString(), new Vector2(player2.teamPos.X - 1, player2.teamPos.Y + 1), Color.Black);
                    spriteBatch.DrawString(winnerFont, p2Team.ToString(), player2.teamPos, Color.White);
                }
            }
            if (newPlayer > 3)
            {
                spriteBatch.DrawString(winnerFont, player3.name, new Vector2(player3.namePos.X - 1, player3.namePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, player3.name, player3.namePos, Color.Yellow);
                spriteBatch.DrawString(winnerFont, score3.ToString(), new Vector2(player3.scorePos.X - 1, player3.scorePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, score3.ToString(), player3.scorePos, Color.Yellow);
                if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                {
                    spriteBatch.DrawString(winnerFont, p3Team.ToString(), new Vector2(player3.teamPos.X - 1, player3.teamPos.Y + 1), Color.Black);
                    spriteBatch.DrawString(winnerFont, p3Team.ToString(), player3.teamPos, Color.Yellow);
                }
            }
            if (newPlayer > 4)
            {
                spriteBatch.DrawString(winnerFont, player4.name, new Vector2(player4.namePos.X - 1, player4.namePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, player4.name, player4.namePos, Color.Yellow);
                spriteBatch.DrawString(winnerFont, score4.ToString(), new Vector2(player4.scorePos.X - 1, player4.scorePos.Y + 1), Color.Black);
                spriteBatch.DrawString(winnerFont, score4.ToString(), player4.scorePos, Color.Yellow);
                if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
                {
                    spriteBatch.DrawString(winnerFont, p4Team.ToString(), new Vector2(player4.teamPos.X - 1, player4.teamPos.Y + 1), Color.Black);
                    spriteBatch.DrawString(winnerFont, p4Team.ToString(), player4.teamPos, Color.Yellow);
                }
            }

            //if type deathmatch, ctf, all levels
            if (gameType == 0 || gameType == 5 || gameType == 8)
            {
                // In these modes the banner names the first player, checked in order 1 to 6, whose
                // score equals scoreLimit exactly. A score that passes the limit without equalling
                // it produces no banner.
                if (score1 == scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, player1.name + " Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player1.name + " Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player1.name + " Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (score2 == scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, player2.name + " Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player2.name + " Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player2.name + " Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (score3 == scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, player3.name + " Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player3.name + " Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player3.name + " Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (score4 == scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, player4.name + " Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player4.name + " Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, player4.name + " Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (score5 == scoreLimit)
                {
                    // Players 5 and 6 have no player objects here, so their banner uses fixed text
                    // instead of a stored name.
                    spriteBatch.DrawString(FinalScoreFont, "Player5 Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Player5 Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Player5 Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (score6 == scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, "Player6 Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Player6 Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Player6 Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
            }
            //if ctf or team deathmatch
            else if (gameType == 1 || gameType == 2 || gameType == 3 || gameType == 6 || gameType == 7)
            {
                // Team modes compare with >=, so overshooting the limit still shows a banner.
                // Team1 is tested first, so it is shown whenever both teams meet the limit.
                if (team1Score >= scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, "Team1 Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Team1 Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Team1 Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
                else if (team2Score >= scoreLimit)
                {
                    spriteBatch.DrawString(FinalScoreFont, "Team2 Wins!", new Vector2(topSSscores.X - 2, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 98), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Team2 Wins!", new Vector2(topSSscores.X - 1, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 99), Color.Black);
                    spriteBatch.DrawString(FinalScoreFont, "Team2 Wins!", new Vector2(topSSscores.X, graphics.GraphicsDevice.Viewport.TitleSafeArea.Y + 100), Color.Yellow);
                }
            }


            //display sp scores
            if (gameType == 4 || gameType == 8)
            {
                // For game types 4 and 8, team1Score is shown as the final score, along with the
                // level reached. Game type 8 can therefore show both a player winner banner and
                // these lines.
                spriteBatch.DrawString(FinalScoreFont, "Final Score: " + team1Score, new Vector2(topSSscores.X - 100, topSSscores.Y - 30), Color.Yellow);
                spriteBatch.DrawString(FinalScoreFont, "Level: " + level, new Vector2(topSSscores.X - 100, topSSscores.Y + 30), Color.Yellow);
                // levelOfDifficulty indexes levelOfDifficultyStr directly, so it must be a valid
                // index into that array. The label before the difficulty name depends on the game
                // type.
                if(gameType == 4)
                    spriteBatch.DrawString(FinalScoreFont, "Alien Invasion " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(topSSscores.X - 100, topSSscores.Y + 90), Color.Yellow);
                if (gameType == 8)
                    spriteBatch.DrawString(FinalScoreFont, "Planet Defense " + levelOfDifficultyStr[levelOfDifficulty], new Vector2(topSSscores.X - 100, topSSscores.Y + 90), Color.Yellow);
            }
		}
		
		
		/// <summary>
		/// Returns player numbers ordered by descending score, using a bubble sort that moves the
		/// scores and a parallel array of player numbers together. The parameters shadow the score
		/// fields of the same names, and the returned array always has seven entries.
		/// </summary>
		int[] sortScores(int score1, int score2, int score3, int score4, int score5, int score6)
		{
		    int temp = 0,
		        i,
		        j;
		    // Seven slots are used although six scores are passed in. The extra slot lets the
		    // largest sort range compare one position past the sixth score.
		    int[] scores = new int[7];
		    int[] playerLocScores = new int[7];

		    scores[0] = score1;
		    scores[1] = score2;
            scores[2] = score3;
            scores[3] = score4;
            scores[4] = score5;
            scores[5] = score6;
            // temp is still 0 here, so the seventh slot holds score 0 for player number 7.
            scores[6] = temp;

            // playerLocScores starts as 1 to 7 so each slot records which player its score belongs
            // to. Every swap of scores is mirrored here, which keeps the two arrays paired.
            playerLocScores[0] = 1;
            playerLocScores[1] = 2;
            playerLocScores[2] = 3;
            playerLocScores[3] = 4;
            playerLocScores[4] = 5;
            playerLocScores[5] = 6;
            playerLocScores[6] = 7;

            // The branch chosen by newPlayer sets how many leading entries take part in the sort.
            // Above 6 all seven are sorted, including the zero-scored seventh slot. Above 5 the
            // first six are sorted, above 4 five, above 3 four, and above 2 three. At 2 or below
            // nothing is sorted and the order stays 1,2,3,….
            if (newPlayer > 6)
		    {
		        for (i = 0; i < 6; i++)
		        {
		            for (j = 0; j < 6; j++)
		            {
		                // A swap happens only on a strict less-than, so equal scores never change
		                // places and ties keep the lower player number first. Example with
		                // newPlayer 3 and scores 5,9,3: the first pass swaps indices 0 and 1 to
		                // give 9,5,3 with players 2,1,3, and the second pass makes no change.
		                if (scores[j] < scores[j + 1])
		                {
		                    temp = scores[j];
		                    scores[j] = scores[j + 1];
		                    scores[j + 1] = temp;

                            temp = playerLocScores[j];
                            playerLocScores[j] = playerLocScores[j + 1];
                            playerLocScores[j + 1] = temp;
		                }
		            }
		        }
		    }
		    else if (newPlayer > 5)
		    {
                for (i = 0; i < 5; i++)
		        {
		            for (j = 0; j < 5; j++)
		            {
		                if (scores[j] < scores[j + 1])
		                {
		                    temp = scores[j];
		                    scores[j] = scores[j + 1];
		                    scores[j + 1] = temp;

                            temp = playerLocScores[j];
                            playerLocScores[j] = playerLocScores[j + 1];
                            playerLocScores[j + 1] = temp;
		                }
		            }
		        }
		    }
		    else if (newPlayer > 4)
		    {
		        for (i = 0; i < 4; i++)
		        {
		            for (j = 0; j < 4; j++)
		            {
		                if (scores[j] < scores[j + 1])
		                {
		                    temp = scores[j];
		                    scores[j] = scores[j + 1];
		                    scores[j + 1] = temp;

                            temp = playerLocScores[j];
                            playerLocScores[j] = playerLocScores[j + 1];
                            playerLocScores[j + 1] = temp;
		                }
		            }
		        }
		    }
		    else if (newPlayer > 3)
		    {
		        for (i = 0; i < 3; i++)
		        {
		            for (j = 0; j < 3; j++)
		            {
		                if (scores[j] < scores[j + 1])
		                {
		                    temp = scores[j];
		                    scores[j] = scores[j + 1];
		                    scores[j + 1] = temp;

                            temp = playerLocScores[j];
                            playerLocScores[j] = playerLocScores[j + 1];
                            playerLocScores[j + 1] = temp;
		                }
		            }
		        }
		    }
		    else if (newPlayer > 2)
		    {
		        for (i = 0; i < 2; i++)
		        {
		            for (j = 0; j < 2; j++)
		            {
		                if (scores[j] < scores[j + 1])
		                {
		                    temp = scores[j];
		                    scores[j] = scores[j + 1];
		                    scores[j + 1] = temp;

                            temp = playerLocScores[j];
                            playerLocScores[j] = playerLocScores[j + 1];
                            playerLocScores[j + 1] = temp;
		                }
		            }
		        }
		    }

		    // Entries beyond the sorted range keep their starting player numbers, so callers
		    // reading only the first four ranks see the original order in any unsorted tail.
		    return playerLocScores;
		}  
    }
}
