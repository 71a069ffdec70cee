/*
 * Builds an endless lane-based obstacle course ahead of the player by instantiating obstacle
 * prefabs along the z axis. A running z cursor, furthestObstacle, marks where the next content may
 * start. Every generator first advances the cursor by a spacing: how far the open lane moves from
 * lastGap, times a per-level step, with a per-level minimum. It then places its prefab or rows and
 * leaves the cursor past what it placed. PrepareForLevel must run before GenerateNextPattern; it
 * clears old obstacles, resets the cursor, lane and usage counters, places an arrow wall and loads
 * the level's spacing values. Each GenerateNextPattern call culls obstacles far behind the player,
 * then rolls a random number against the level's probability bands to pick one pattern, and every
 * spawned object is tracked in objectsInUse for later destruction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Lanes are numbered 0 to 4, starting at the x position obstacleSimpleModelOffset and rising in
/// steps of laneWidth. Pattern prefabs are all placed at the lane-0 x, so each prefab's layout is
/// measured from lane 0.
/// </summary>
public class ObstaclePatternFactory : MonoBehaviour
{
    /// <summary>
    /// Only its z position is read: to cull obstacles behind it, and as the new cursor start when
    /// the level changes mid-run.
    /// </summary>
    public GameObject player;
    public GameObject obstacleSimpleModel;
    public float obstacleSimpleModelLength;

    public GameObject obstaclePattern1;
    public GameObject obstaclePattern1b;
    public GameObject obstaclePattern1e;
    public float obstaclePattern1Length;

    public GameObject obstaclePattern2;
    public GameObject obstaclePattern2Inverted;
    public GameObject obstaclePattern2b;
    public GameObject obstaclePattern2bInverted;
    public GameObject obstaclePattern2c;
    public GameObject obstaclePattern2cInverted;
    public GameObject obstaclePattern2d;
    public GameObject obstaclePattern2dInverted;
    public GameObject obstaclePattern2e;
    public GameObject obstaclePattern2eInverted;

    public GameObject obstacleBlock2Lanes;
    public float obstacleBlock2EachLineLength;
    public float obstacleBlock2LineCount;

    public GameObject obstaclePattern8;
    public GameObject obstaclePattern8b;
    public GameObject obstaclePattern8c;
    public GameObject obstaclePattern8d;

    public GameObject obstaclePattern9;
    public GameObject obstaclePattern9Inverted;
    public GameObject obstaclePattern9b;
    public GameObject obstaclePattern9bInverted;
    public GameObject obstaclePattern9c;
    public GameObject obstaclePattern9cInverted;
    public GameObject obstaclePattern9d;
    public GameObject obstaclePattern9dInverted;
    public GameObject obstaclePattern9e;
    public GameObject obstaclePattern9eInverted;

    public GameObject obstaclePattern15;
    public GameObject obstaclePattern15Inverted;
    public GameObject obstaclePattern15b;
    public GameObject obstaclePattern15bInverted;

    public GameObject obstaclePattern16;
    public GameObject obstaclePattern16b;
    public GameObject obstaclePattern16Inverted;
    public GameObject obstaclePattern16bInverted;

    public GameObject obstaclePattern17;
    public GameObject obstaclePattern17b;

    public GameObject obstacleZigZag01110;
    public GameObject obstacleZigZag10101;
    public GameObject obstacleZigZag11011;

    public GameObject wallArrows;

    /// <summary>
    /// Distance in x between neighbouring lanes. It also sets the lane-0 x in Start, so changing it
    /// in the inspector moves every obstacle.
    /// </summary>
    public int laneWidth = 14;

    /// <summary>
    /// x of lane 0, set in Start to -2.5 lane widths. With the default 14 that is -35, so lanes 0
    /// to 4 sit at -35, -21, -7, 7 and 21. It is 0 until Start runs.
    /// </summary>
    private float obstacleSimpleModelOffset;

    /// <summary>
    /// Every spawned obstacle and pattern instance. Entries culled behind the player are set to
    /// null instead of removed, so the list only shrinks in DestroyAllObstacles.
    /// </summary>
    private List<GameObject> objectsInUse = new List<GameObject>();
    /// <summary>
    /// y used for single obstacles and the two-lane block; all other pattern prefabs are placed at
    /// y 0.
    /// </summary>
    private float obstaclesHeightOffset;

    private int levelNumber;
    private bool timeTrial;

    /// <summary>
    /// z cursor that the next pattern's spacing is measured from. Generators add spacing before
    /// placing and the pattern's reserved length after, so it ends at or past the last placed
    /// content.
    /// </summary>
    private float furthestObstacle;
    /// <summary>
    /// Lane index 0 to 4 of the opening left by the last placed content. Spacing to the next
    /// content grows with how far its opening moves away from this lane.
    /// </summary>
    private int lastGap;
    /// <summary>
    /// Extra z spacing per lane of sideways shift between consecutive openings.
    /// </summary>
    private int distanceIncreasePerGapDistance;
    /// <summary>
    /// Lower bound on that spacing, which applies when the opening moves little or not at all.
    /// </summary>
    private int minimumDistanceBetweenObstacles;

    /// <summary>
    /// Per-level counters of how often each probability band's pattern was picked; which pattern a
    /// letter stands for differs per level. Outside time trial each band stops being chosen once it
    /// reaches its cap.
    /// </summary>
    private int patternAUsed;
    private int patternBUsed;
    private int patternCUsed;
    private int patternDUsed;
    private int patternEUsed;

    void Start()
    {
        // Must run before any generation, since every x position is measured from this value.
        obstacleSimpleModelOffset = -2.5f * laneWidth;


    }

    /// <summary>
    /// Resets all generation state for a level and places the opening arrow wall. The parameter
    /// shadows the field, so the branches below read the argument, and the field is only set at the
    /// end.
    /// </summary>
    public void PrepareForLevel(int levelNumber , bool timeTrial)
    {
        DestroyAllObstacles();
        this.timeTrial = timeTrial;

        // Lane 2 as the starting opening, so the arrow wall and the first pattern that opens on
        // lane 2 get exactly the minimum spacing.
        lastGap = 2;
        patternAUsed = 0;
        patternBUsed = 0;
        patternCUsed = 0;
        patternDUsed = 0;
        patternEUsed = 0;

        furthestObstacle = 0;

        // Runs before this level's spacing values are loaded, so its spacing uses whatever values
        // the previous call left. On the very first call both are 0, which places the wall at z 0.
        GenerateArrows();

        // Each branch overwrites the cursor that GenerateArrows just advanced with a fixed start z
        // and loads the level's spacing pair. The per-lane step never decreases from one level to
        // the next. A level outside 1 to 7 keeps the advanced cursor and the previous spacing
        // values.
        if (levelNumber == 1)
        {
            furthestObstacle = 85;
            distanceIncreasePerGapDistance = 17;
            minimumDistanceBetweenObstacles = 51;
            // Level 1 opens with one line that has two random gaps. Example: gaps 1 and 3 give
            // middle lane 2, so the spacing is max(17 × 0, 51) = 51 and the line lands at z 136.
            GenerateLinesWith3Or4Obstacles(1);
        }
        else if (levelNumber == 2)
        {
            furthestObstacle = 120;
            distanceIncreasePerGapDistance = 19;
            minimumDistanceBetweenObstacles = 57;
        }
        else if (levelNumber == 3)
        {
            furthestObstacle = 140;
            distanceIncreasePerGapDistance = 22;
            minimumDistanceBetweenObstacles = 66;
        }
        else if (levelNumber == 4)
        {
            furthestObstacle = 150;
            distanceIncreasePerGapDistance = 22;
            minimumDistanceBetweenObstacles = 55;
        }
        else if (levelNumber == 5)
        {
            furthestObstacle = 160;
            distanceIncreasePerGapDistance = 24;
            minimumDistanceBetweenObstacles = 58;
        }
        else if (levelNumber == 6)
        {
            furthestObstacle = 175;
            distanceIncreasePerGapDistance = 24;
            minimumDistanceBetweenObstacles = 60;
        }
        else if (levelNumber == 7)
        {
            furthestObstacle = 195;
            distanceIncreasePerGapDistance = 25;
            minimumDistanceBetweenObstacles = 60;
        }

        this.levelNumber = levelNumber;
    }

    /// <summary>
    /// Switches levels without leaving the run. PrepareForLevel destroys every tracked obstacle,
    /// ahead or behind, and loads the new spacing. The cursor is then moved to the player's current
    /// z and a second arrow wall is placed ahead of the player.
    /// </summary>
    public void TransitionInGameToNextLevel(int levelNumber)
    {
        var lastPlayerZ = player.transform.position.z;
        PrepareForLevel(levelNumber, timeTrial);
        // Content for the new level is measured from where the player is now, not from the fixed
        // start z that PrepareForLevel set.
        furthestObstacle = lastPlayerZ;
        // lastGap was reset to 2, so this wall lands exactly minimumDistanceBetweenObstacles ahead
        // of the player, e.g. 57 on level 2.
        GenerateArrows();
    }

    /// <summary>
    /// Appends one randomly chosen pattern at the cursor. Objects more than 350 units behind the
    /// player are destroyed first.
    /// </summary>
    public void GenerateNextPattern()
    {
        DestroyAllObstaclesBehindPlayer();

        // Reads the field set at the end of PrepareForLevel. It is 0 before any PrepareForLevel
        // call, which takes the fallback branch.
        if (levelNumber == 1)
            GenerateNextPatternLevel1();
        else if (levelNumber == 2)
            GenerateNextPatternLevel2();
        else if (levelNumber == 3)
            GenerateNextPatternLevel3();
        else if (levelNumber == 4)
            GenerateNextPatternLevel4();
        else if (levelNumber == 5)
            GenerateNextPatternLevel5();
        else if (levelNumber == 6)
            GenerateNextPatternLevel6();
        else if (levelNumber == 7)
            GenerateNextPatternLevel7();
        else
        {
            float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
            // Float Random.Range includes both ends, so this test passes for every roll. 75% of
            // rolls give 2 to 4 one-gap lines (integer Range excludes its max); the rest give the
            // block pattern.
            if (probRandom1 <= 1)
            {
                if (probRandom1 < 0.75)
                {
                    GenerateLinesWithOneGap(UnityEngine.Random.Range(2, 5));
                }
                else
                {
                    GeneratePattern6();
                }
            }
        }

    }

    /// <summary>
    /// Bands by roll: up to 0.5 gives one to three one-gap lines, then 0.1 wide bands give patterns
    /// 2, 8, 9 and 6, and the rest a zigzag. Outside time trial each special band is allowed twice
    /// and the zigzag three times. A used-up band's roll falls through to the next band's test, so
    /// a roll of 0.55 with pattern 2 used twice yields pattern 8. If every band the roll can reach
    /// is used up, nothing is generated and the cursor stays put.
    /// </summary>
    private void GenerateNextPatternLevel1()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.5)
        {
            GenerateLinesWithOneGap(UnityEngine.Random.Range(1, 4));
        }
        else if ((timeTrial || patternAUsed < 2) && probRandom1 <= 0.6)
        {
            patternAUsed += 1;
            GeneratePattern2();
        }
        else if ((timeTrial || patternBUsed < 2) && probRandom1 <= 0.7)
        {
            patternBUsed += 1;
            GeneratePattern8();
        }
        else if ((timeTrial || patternCUsed < 2) && probRandom1 <= 0.8)
        {
            patternCUsed += 1;
            GeneratePattern9();
        }
        else if ((timeTrial || patternDUsed < 2) && probRandom1 <= 0.9)
        {
            patternDUsed += 1;
            GeneratePattern6();
        }
        else if (timeTrial || patternEUsed < 3)
        {
            patternEUsed += 1;
            GenerateZigZagPattern();
        }
    }

    /// <summary>
    /// Same band scheme: below 0.45 gives two to four lines, 0.45 to 0.6 the block pattern, then
    /// 0.08 wide bands give patterns 1, 17, 15 and 16. The rest give the inverted zigzag, capped at
    /// three.
    /// </summary>
    private void GenerateNextPatternLevel2()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.6)
        {
            if (probRandom1 < 0.45)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(2, 5));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else if ((timeTrial || patternAUsed < 2) && probRandom1 <= 0.68)
        {
            patternAUsed += 1;
            GeneratePattern1();
        }
        else if ((timeTrial || patternBUsed < 2) && probRandom1 <= 0.76)
        {
            patternBUsed += 1;
            GeneratePattern17();
        }
        else if ((timeTrial || patternCUsed < 2) && probRandom1 <= 0.84)
        {
            patternCUsed += 1;
            GeneratePattern15();
        }
        else if ((timeTrial || patternDUsed < 2) && probRandom1 <= 0.92)
        {
            patternDUsed += 1;
            GeneratePattern16();
        }
        else if (timeTrial || patternEUsed < 3)
        {
            patternEUsed += 1;
            GenerateZigZagPatternInverted();
        }
    }

    /// <summary>
    /// Lines here come two or three at a time (Range(2, 4)), and the 0.08 bands use the b variants
    /// of patterns 1, 15, 17 and 16. The last band picks the zigzag direction by a coin flip and is
    /// capped at four outside time trial.
    /// </summary>
    private void GenerateNextPatternLevel3()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.6)
        {
            if (probRandom1 < 0.45)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(2, 4));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else if ((timeTrial || patternAUsed < 2) && probRandom1 <= 0.68)
        {
            patternAUsed += 1;
            GeneratePattern1b();
        }
        else if ((timeTrial || patternBUsed < 2) && probRandom1 <= 0.76)
        {
            patternBUsed += 1;
            GeneratePattern15b();
        }
        else if ((timeTrial || patternCUsed < 2) && probRandom1 <= 0.84)
        {
            patternCUsed += 1;
            GeneratePattern17b();
        }
        else if ((timeTrial || patternDUsed < 2) && probRandom1 <= 0.92)
        {
            patternDUsed += 1;
            GeneratePattern16b();
        }
        else if (timeTrial || patternEUsed < 4)
        {
            patternEUsed += 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5)
            {
                GenerateZigZagPattern();
            }
            else
            {
                GenerateZigZagPatternInverted();
            }
        }
    }

    /// <summary>
    /// Four bands instead of five: 0.1 wide bands for the b variants of patterns 2, 8 and 9, each
    /// capped at three, then a zigzag band capped at four. patternEUsed is not touched on this
    /// level.
    /// </summary>
    private void GenerateNextPatternLevel4()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.6)
        {
            if (probRandom1 < 0.4)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(1, 4));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else if ((timeTrial || patternAUsed < 3) && probRandom1 <= 0.7)
        {
            patternAUsed += 1;
            GeneratePattern2b();
        }
        else if ((timeTrial || patternBUsed < 3) && probRandom1 <= 0.8)
        {
            patternBUsed += 1;
            GeneratePattern8b();
        }
        else if ((timeTrial || patternCUsed < 3) && probRandom1 <= 0.9)
        {
            patternCUsed += 1;
            GeneratePattern9b();
        }
        else if (timeTrial || patternDUsed < 4)
        {
            patternDUsed += 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5)
            {
                GenerateZigZagPattern();
            }
            else
            {
                GenerateZigZagPatternInverted();
            }
        }
    }

    /// <summary>
    /// Ordinary content takes 0.8 of the rolls, with lines below 0.65. The c variants share 0.05
    /// wide bands with caps of three, and the zigzag band is also capped at three.
    /// </summary>
    private void GenerateNextPatternLevel5()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.8)
        {
            if (probRandom1 < 0.65)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(1, 4));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else if ((timeTrial || patternAUsed < 3) && probRandom1 <= 0.85)
        {
            patternAUsed += 1;
            GeneratePattern2c();
        }
        else if ((timeTrial || patternBUsed < 3) && probRandom1 <= 0.9)
        {
            patternBUsed += 1;
            GeneratePattern8c();
        }
        else if ((timeTrial || patternCUsed < 3) && probRandom1 <= 0.95)
        {
            patternCUsed += 1;
            GeneratePattern9c();
        }
        else if (timeTrial || patternDUsed < 3)
        {
            patternDUsed += 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5)
            {
                GenerateZigZagPattern();
            }
            else
            {
                GenerateZigZagPatternInverted();
            }
        }
    }

    /// <summary>
    /// Same split and caps as level 5, using the d variants.
    /// </summary>
    private void GenerateNextPatternLevel6()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.8)
        {
            if (probRandom1 < 0.65)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(1, 4));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else if ((timeTrial || patternAUsed < 3) && probRandom1 <= 0.85)
        {
            patternAUsed += 1;
            GeneratePattern2d();
        }
        else if ((timeTrial || patternBUsed < 3) && probRandom1 <= 0.9)
        {
            patternBUsed += 1;
            GeneratePattern8d();
        }
        else if ((timeTrial || patternCUsed < 3) && probRandom1 <= 0.95)
        {
            patternCUsed += 1;
            GeneratePattern9d();
        }
        else if (timeTrial || patternDUsed < 3)
        {
            patternDUsed += 1;
            if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5)
            {
                GenerateZigZagPattern();
            }
            else
            {
                GenerateZigZagPatternInverted();
            }
        }
    }

    /// <summary>
    /// No usage caps and no counters, so every roll yields content. The 0.05 wide bands give the e
    /// variants, and the rest a zigzag in either direction.
    /// </summary>
    private void GenerateNextPatternLevel7()
    {
        float probRandom1 = UnityEngine.Random.Range(0.0f, 1.0f);
        if (probRandom1 <= 0.8)
        {
            if (probRandom1 < 0.65)
            {
                GenerateLinesWithOneGap(UnityEngine.Random.Range(1, 4));
            }
            else
            {
                GeneratePattern6();
            }
        }
        else
            if (probRandom1 <= 0.85)
        {
            GeneratePattern1e();
        }
        else
            if (probRandom1 <= 0.9)
        {
            GeneratePattern9e();
        }
        else
            if (probRandom1 <= 0.95)
        {
            GeneratePattern2e();
        }
        else
            if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5)
        {
            GenerateZigZagPattern();
        }
        else
        {
            GenerateZigZagPatternInverted();
        }
    }

    /// <summary>
    /// Walks the list from the end and destroys instances whose z is more than 350 behind the
    /// player; a player at z 1000 removes objects below 650. The z read is the instance's own
    /// position, so a long pattern prefab is judged by where it was placed, not by its far end.
    /// </summary>
    private void DestroyAllObstaclesBehindPlayer()
    {
        for (int i = objectsInUse.Count - 1; i >= 0; i--)
        {
            GameObject obstacle = objectsInUse[i];
            // Also matches objects destroyed elsewhere, since Unity's equality treats a destroyed
            // object as null.
            if (obstacle == null)
                continue;
            if (player.transform.position.z > obstacle.transform.position.z + 350)
            {
                Destroy(obstacle);
                // Nulling keeps every index stable, so the list is not resized during the walk.
                objectsInUse[i] = null;
            }
        }
    }

    /// <summary>
    /// Places lineCount rows of four obstacles, each row with one open lane, carrying lastGap from
    /// row to row.
    /// </summary>
    private void GenerateLinesWithOneGap(int lineCount)
    {
        for (int i = 0; i < lineCount; i++)
        {
            int gapPosition;

            // From an edge lane, a roll up to 0.33 forces the far edge. Otherwise the gap is any
            // of the other four lanes, the far edge included, so the same edge never repeats.
            if (lastGap == 0)
            {
                gapPosition = 4;
                if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.33f)
                {
                    gapPosition = UnityEngine.Random.Range(1, 5);
                }

            }
            else if (lastGap == 4)
            {
                gapPosition = 0;
                if (UnityEngine.Random.Range(0.0f, 1.0f) > 0.33f)
                {
                    gapPosition = UnityEngine.Random.Range(0, 4);
                }
            }
            else
            {
                // From an inner lane a repeat gets one redraw, so the same lane can still come
                // back.
                gapPosition = UnityEngine.Random.Range(0, 5);
                if (gapPosition == lastGap)
                {
                    gapPosition = UnityEngine.Random.Range(0, 5);
                }
            }

            // With level 1 values (step 17, minimum 51), a gap moving 0 to 4 spaces 68, while 2 to
            // 3 gives 17, raised to 51.
            furthestObstacle += Mathf.Max(distanceIncreasePerGapDistance * Mathf.Abs(gapPosition - lastGap), minimumDistanceBetweenObstacles);

            for (int j = 0; j < 5; j++)
            {
                if (gapPosition == j)
                    continue;
                // Lane j sits j lane widths from lane 0; lane 3 with defaults is -35 + 42 = 7.
                float xObjectPosition = obstacleSimpleModelOffset + j * laneWidth;
                GameObject newObstacle = Instantiate(obstacleSimpleModel, new Vector3(xObjectPosition, obstaclesHeightOffset, furthestObstacle), Quaternion.identity) as GameObject;
                objectsInUse.Add(newObstacle);
            }
            // The next row's spacing is measured from this row's opening.
            lastGap = gapPosition;
        }
    }

    /// <summary>
    /// Five rows from the zigzag prefabs. The first row is spaced from lastGap as if its opening
    /// were lane 2; the rest follow at 1.4 steps each, 23.8 with level 1's step of 17. Rows are
    /// added with length 0, so the cursor ends at the last row's z, and lastGap returns to 2 for
    /// the next pattern.
    /// </summary>
    private void GenerateZigZagPattern()
    {
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        GenerateZigZag11011(distanceIncrease);
        distanceIncrease = distanceIncreasePerGapDistance * 1.4f;
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag01110(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag11011(distanceIncrease);

        lastGap = 2;
    }

    /// <summary>
    /// Same as the zigzag above, with seven rows instead of five.
    /// </summary>
    private void GenerateZigZagPatternExtended()
    {
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        GenerateZigZag11011(distanceIncrease);
        distanceIncrease = distanceIncreasePerGapDistance * 1.4f;
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag01110(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag01110(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag11011(distanceIncrease);

        lastGap = 2;
    }

    /// <summary>
    /// Rows in the opposite order to the zigzag, plus one extra step of padding on the cursor after
    /// the last row.
    /// </summary>
    private void GenerateZigZagPatternInverted()
    {
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        GenerateZigZag01110(distanceIncrease);
        distanceIncrease = distanceIncreasePerGapDistance * 1.4f;
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag11011(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag01110(distanceIncrease);

        furthestObstacle += distanceIncreasePerGapDistance;

        lastGap = 2;
    }

    /// <summary>
    /// Seven-row version of the inverted zigzag, with the same trailing padding.
    /// </summary>
    private void GenerateZigZagPatternExtendedInverted()
    {
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        GenerateZigZag01110(distanceIncrease);
        distanceIncrease = distanceIncreasePerGapDistance * 1.4f;
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag11011(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag11011(distanceIncrease);
        GenerateZigZag10101(distanceIncrease);
        GenerateZigZag01110(distanceIncrease);

        furthestObstacle += distanceIncreasePerGapDistance;

        lastGap = 2;

    }

    /// <summary>
    /// Places one row with two open lanes at half the minimum spacing past the cursor. It records
    /// the integer mean of the two gaps as lastGap, so gaps 1 and 4 give 2.
    /// </summary>
    private void GenerateLinesWith3Or4ObstaclesForZigZag(int gapPosition1, int gapPosition2)
    {
        int gapPosition = (gapPosition1 + gapPosition2) / 2;

        furthestObstacle += minimumDistanceBetweenObstacles / 2f;

        for (int i = 0; i < 5; i++)
        {
            if (gapPosition1 == i || gapPosition2 == i)
                continue;
            float xObjectPosition = obstacleSimpleModelOffset + i * laneWidth;
            GameObject newObstacle = Instantiate(obstacleSimpleModel, new Vector3(xObjectPosition, obstaclesHeightOffset, furthestObstacle), Quaternion.identity) as GameObject;
            objectsInUse.Add(newObstacle);
        }
        lastGap = gapPosition;
    }

    /// <summary>
    /// Each row helper advances the cursor by the given spacing and places its prefab at the lane-0
    /// x and y 0; the prefab alone decides which lanes are blocked.
    /// </summary>
    private void GenerateZigZag01110(float distanceIncrease)
    {
        furthestObstacle += distanceIncrease;

        InstantiateSimplePattern(obstacleZigZag01110, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), 0);
    }

    private void GenerateZigZag10101(float distanceIncrease)
    {
        furthestObstacle += distanceIncrease;
        InstantiateSimplePattern(obstacleZigZag10101, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), 0);
    }

    private void GenerateZigZag11011(float distanceIncrease)
    {
        furthestObstacle += distanceIncrease;
        InstantiateSimplePattern(obstacleZigZag11011, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), 0);
    }

    /// <summary>
    /// Rows with two random openings drawn from lanes 0 to 3 (integer Range excludes 4), so lane 4
    /// is always blocked. Equal draws leave one opening and four obstacles; different draws leave
    /// three obstacles.
    /// </summary>
    private void GenerateLinesWith3Or4Obstacles(int lineCount)
    {
        for (int i = 0; i < lineCount; i++)
        {
            int gapPosition;
            int gapPosition2;

            gapPosition = UnityEngine.Random.Range(0, 4);

            gapPosition2 = UnityEngine.Random.Range(0, 4);
            // Integer division truncates, so gaps 0 and 3 give middle lane 1, which both the
            // spacing and lastGap use.
            int middleGapPosition = (gapPosition + gapPosition2) / 2;

            furthestObstacle += Mathf.Max(distanceIncreasePerGapDistance * Mathf.Abs(middleGapPosition - lastGap), minimumDistanceBetweenObstacles);

            for (int j = 0; j < 5; j++)
            {
                if (gapPosition == j || gapPosition2 == j)
                    continue;
                float xObjectPosition = obstacleSimpleModelOffset + j * laneWidth;
                GameObject newObstacle = Instantiate(obstacleSimpleModel, new Vector3(xObjectPosition, obstaclesHeightOffset, furthestObstacle), Quaternion.identity) as GameObject;
                objectsInUse.Add(newObstacle);
            }
            lastGap = middleGapPosition;
        }
    }

    /// <summary>
    /// Fixed patterns share one recipe: space from lastGap to the lane the pattern opens on, set
    /// lastGap to the lane it leaves open, place the prefab at the cursor, then move the cursor on
    /// by laneLength, the stretch of z reserved for it. Pattern 1 uses lane 2 for both, so from
    /// lastGap 0 on level 2 the spacing is max(2 × 19, 57) = 57.
    /// </summary>
    private void GeneratePattern1()
    {
        int laneLength = 118;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern1, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern1b()
    {
        int laneLength = 127;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern1b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern1e()
    {
        int laneLength = 197;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern1e, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }



    /// <summary>
    /// Coin flip between the prefab and its mirror. The normal one is spaced toward and leaves lane
    /// 3, the mirror lane 1.
    /// </summary>
    private void GeneratePattern2()
    {
        int laneLength = 154;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern2, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern2Inverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    /// <summary>
    /// Both variants use lane 2 for entry and exit, so the spacing is worked out before the coin
    /// flip.
    /// </summary>
    private void GeneratePattern2b()
    {
        int laneLength = 209;

        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            InstantiateSimplePattern(obstaclePattern2b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            InstantiateSimplePattern(obstaclePattern2bInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern2c()
    {
        int laneLength = 220;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern2c, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern2cInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    /// <summary>
    /// Edge variant on lanes 4 and 0. From lastGap 0 to lane 4 on level 6, the spacing is max(4 ×
    /// 24, 60) = 96.
    /// </summary>
    private void GeneratePattern2d()
    {
        int laneLength = 210;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(4 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 4;
            InstantiateSimplePattern(obstaclePattern2d, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(0 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 0;
            InstantiateSimplePattern(obstaclePattern2dInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }

    }

    /// <summary>
    /// The normal variant uses lane 4, the mirror lane 1, for both spacing and lastGap.
    /// </summary>
    private void GeneratePattern2e()
    {
        int laneLength = 248;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(4 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 4;
            InstantiateSimplePattern(obstaclePattern2e, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern2eInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }

    }

    /// <summary>
    /// Places a two-lane block prefab and fills the z range it reserves with rows of two obstacles
    /// inside a three-lane band. offsetCorrection shifts that band one lane left, not at all, or
    /// one lane right.
    /// </summary>
    private void GeneratePattern6()
    {
        //Generates alternating blocks and gaps

        var offsetCorrection = UnityEngine.Random.Range(0, 3) - 1;

        // offsetCorrection is -1, 0 or 1 (integer Range excludes 3), which moves the band from
        // lanes 1 to 3 to lanes 0 to 2 or 2 to 4.
        int laneLength = 160;

        var distanceIncrease = Mathf.Max(Mathf.Abs(2 + offsetCorrection - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;

        // Saved before InstantiateSimplePattern adds the 160, so the row walk below starts at the
        // block's own z and runs up to its end.
        float nextObstaclePosition = furthestObstacle;

        lastGap = 2 + offsetCorrection;

        // The block prefab is shifted sideways by whole lanes together with the band.
        InstantiateSimplePattern(obstacleBlock2Lanes, new Vector3(obstacleSimpleModelOffset + laneWidth * offsetCorrection, obstaclesHeightOffset, furthestObstacle), laneLength);
        // Starts half a step early: with step 17 and block start S this gives S - 8.5, and the
        // first move of at least 17 puts the first row at S + 8.5.
        nextObstaclePosition -= distanceIncreasePerGapDistance / 2f;
        // Local lane tracker for the rows, so lastGap keeps the value the block pattern set for
        // the next pattern.
        int lastGapTemp = lastGap;

        bool first = true;

        // Later rows move by at least 1.4 steps, or further when the opening shifts two lanes. The
        // check after each move stops the walk before a row would land within 2 units of the end.
        while (nextObstaclePosition < furthestObstacle)
        {
            // Opening drawn from the band's three lanes, with one redraw on a repeat.
            int nextGapPosition = UnityEngine.Random.Range(1, 4) + offsetCorrection;
            if (nextGapPosition == lastGapTemp)
            {
                nextGapPosition = UnityEngine.Random.Range(1, 4) + offsetCorrection;
            }
            if (first)
            {
                nextObstaclePosition += Mathf.Max(Mathf.Abs(nextGapPosition - lastGapTemp) * distanceIncreasePerGapDistance, distanceIncreasePerGapDistance);
            }
            else
            {
                nextObstaclePosition += Mathf.Max(Mathf.Abs(nextGapPosition - lastGapTemp) * distanceIncreasePerGapDistance, 1.4f * distanceIncreasePerGapDistance);
            }

            //Cap the number of random obstacles to not spill in the block obstacle zone
            if (nextObstaclePosition > furthestObstacle - 2)
                break;

            // Blocks the two band lanes other than the opening; lanes outside the band get no row
            // obstacles here.
            for (int j = 1 + offsetCorrection; j < 4 + offsetCorrection; j++)
            {
                if (nextGapPosition == j)
                    continue;
                float xObjectPosition = obstacleSimpleModelOffset + j * laneWidth;
                GameObject newObstacle = Instantiate(obstacleSimpleModel, new Vector3(xObjectPosition, obstaclesHeightOffset, nextObstaclePosition), Quaternion.identity) as GameObject;
                objectsInUse.Add(newObstacle);
            }

            lastGapTemp = nextGapPosition;
            first = false;
        }
    }

    /// <summary>
    /// Enters and leaves at lane 2; the b, c and d variants differ only in prefab and laneLength.
    /// </summary>
    private void GeneratePattern8()
    {
        int laneLength = 140;

        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern8, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern8b()
    {
        int laneLength = 238;

        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern8b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern8c()
    {
        int laneLength = 229;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern8c, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern8d()
    {
        int laneLength = 244;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern8d, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    /// <summary>
    /// Same coin-flip scheme as pattern 2: lane 3 for the normal prefab, lane 1 for the mirror.
    /// From lastGap 1 on level 1 the normal one spaces max(2 × 17, 51) = 51.
    /// </summary>
    private void GeneratePattern9()
    {
        int laneLength = 98;
        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern9, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern9Inverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern9b()
    {
        int laneLength = 162;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern9b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern9bInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern9c()
    {
        int laneLength = 161;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern9c, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern9cInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern9d()
    {
        int laneLength = 238;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern9d, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern9dInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern9e()
    {
        int laneLength = 288;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern9e, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern9eInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern10()
    {
        int laneLength = 112;
        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(0 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 4;
            InstantiateSimplePattern(obstaclePattern9e, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(4 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 0;
            InstantiateSimplePattern(obstaclePattern9eInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }



    /// <summary>
    /// Entry and exit lanes differ. The normal prefab is spaced toward lane 4 but leaves lastGap at
    /// 1; the mirror is spaced toward lane 0 and leaves 3. From lastGap 2 on level 2, both give
    /// max(2 × 19, 57) = 57.
    /// </summary>
    private void GeneratePattern15()
    {
        int laneLength = 145;
        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(4 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern15, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(-lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern15Inverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern15b()
    {
        int laneLength = 160;
        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(4 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern15b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(-lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern15bInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    /// <summary>
    /// Lane 3 for the normal prefab and lane 1 for its mirror, used for both entry and exit.
    /// </summary>
    private void GeneratePattern16()
    {
        int laneLength = 129;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern16, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern16Inverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    private void GeneratePattern16b()
    {
        int laneLength = 135;

        if (UnityEngine.Random.Range(0.0f, 1.0f) < 0.5f)
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 3;
            InstantiateSimplePattern(obstaclePattern16b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
        else
        {
            var distanceIncrease = Mathf.Max(Mathf.Abs(1 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
            furthestObstacle += distanceIncrease;
            lastGap = 1;
            InstantiateSimplePattern(obstaclePattern16bInverted, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
        }
    }

    /// <summary>
    /// Spaced toward lane 3 but leaves lastGap at 2; the b variant does the same with a longer
    /// reserved length.
    /// </summary>
    private void GeneratePattern17()
    {
        int laneLength = 156;

        var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern17, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    private void GeneratePattern17b()
    {
        int laneLength = 172;
        var distanceIncrease = Mathf.Max(Mathf.Abs(3 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(obstaclePattern17b, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    /// <summary>
    /// Places the arrow wall with the usual lane-2 spacing and reserves 150 units of z for it.
    /// </summary>
    private void GenerateArrows()
    {
        int laneLength = 150;
        var distanceIncrease = Mathf.Max(Mathf.Abs(2 - lastGap) * distanceIncreasePerGapDistance, minimumDistanceBetweenObstacles);
        furthestObstacle += distanceIncrease;
        lastGap = 2;
        InstantiateSimplePattern(wallArrows, new Vector3(obstacleSimpleModelOffset, 0, furthestObstacle), laneLength);
    }

    /// <summary>
    /// Every pattern prefab goes through here, so tracking and the length advance happen in one
    /// spot. Zigzag rows pass 0 so the cursor stays at the row.
    /// </summary>
    private void InstantiateSimplePattern(GameObject pattern, UnityEngine.Vector3 position, float length)
    {
        GameObject newObstacle = Instantiate(pattern, position, Quaternion.identity) as GameObject;
        objectsInUse.Add(newObstacle);
        furthestObstacle += length;
    }

    /// <summary>
    /// Returns the cursor, which lies at or past the end of the last placed content's reserved
    /// length.
    /// </summary>
    public float GetFurthestObstacleZ()
    {
        return furthestObstacle;
    }

    /// <summary>
    /// Destroys every tracked instance still alive and empties the list, null slots left by culling
    /// included. PrepareForLevel calls it first.
    /// </summary>
    public void DestroyAllObstacles()
    {
        foreach (var obstacle in objectsInUse)
        {
            // Skips slots nulled by culling and objects already destroyed elsewhere.
            if (obstacle == null)
                continue;

            Destroy(obstacle);
        }
        objectsInUse.Clear();
    }
}
