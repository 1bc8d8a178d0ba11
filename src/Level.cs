/*
 * Builds one level from saved settings when the scene starts, then steps the player through its
 * markers one at a time. Start first rescales the TakePassenger and OutPassenger templates by the
 * saved MyTaxi value. SetLevel then reads the saved Map and per-map level number, clones both
 * templates at fixed world positions into LevelParkingPlace as alternating pairs, shows only the
 * entry at CurrentPlace, and moves the chosen taxi to that level's start pose. Each later call to
 * PlusCurrentPlace hides the current marker, removes its minimap item and reveals the next one,
 * and after the last marker it starts PlayArea's LevelCompleted coroutine. CurrentPlace is the
 * cursor that SetLevel and PlusCurrentPlace share.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs a PlayArea, an RMCSmoothCamera and this component on the same GameObject, because SetLevel
/// and PlusCurrentPlace reach both through GetComponent. A missing one gives a null result and the
/// first call on it throws.
/// </summary>
public class Level : MonoBehaviour
{
    /// <summary>
    /// Ordered route for the level. SetLevel appends clones as pairs, TakePassenger clone first and
    /// OutPassenger clone second, so even indices hold TakePassenger clones and odd indices hold
    /// OutPassenger clones. It should be empty in the Inspector: Add appends after any existing
    /// entries, so CurrentPlace 0 would then point at a pre-filled object and not at the first
    /// clone.
    /// </summary>
    public List<GameObject> LevelParkingPlace;
    /// <summary>
    /// Template cloned for every even slot of LevelParkingPlace. SetTaxiParkingScale writes its
    /// localScale before SetLevel clones it, so each clone starts with the scale that matches the
    /// chosen taxi.
    /// </summary>
    public GameObject TakePassenger;
    /// <summary>
    /// Template cloned for every odd slot of LevelParkingPlace. It is scaled together with
    /// TakePassenger, and each clone is likewise spawned with the scale already set.
    /// </summary>
    public GameObject OutPassenger;
    /// <summary>
    /// Index into LevelParkingPlace of the one marker that is shown. Because the field is public
    /// and serialized, a value saved in the scene overrides this = 0 initializer. SetLevel uses it
    /// to pick the first marker to activate, so a non-zero value would skip markers or index past
    /// the list.
    /// </summary>
    public int CurrentPlace=0;

    // Start is called before the first frame update
    void Start()
    {
        // The scale must be set before SetLevel runs, because Instantiate copies the template's
        // current transform. With the calls swapped, the clones would keep the old scale.
        SetTaxiParkingScale();
        // Spawns the markers and places the taxi. SetLevel also calls the camera's ChooseTaxi at
        // its end, so this call needs to stay after the scale step and inside Start.
        SetLevel();
    }

    /// <summary>
    /// Uses the same MyTaxi value that SetLevel uses to index UserTaxi and applies a per-taxi
    /// footprint to both templates. Only X and Z change; Y stays 1 in every case. Both templates
    /// always get the same scale.
    /// </summary>
    void SetTaxiParkingScale() {
        // PlayerPrefs.GetInt returns 0 when the key has never been saved, so a fresh install takes
        // the Taxi == 0 branch below.
        int Taxi = PlayerPrefs.GetInt("MyTaxi");
        // Values 0 to 4 are handled. Any other value, such as 5 or -1, matches no branch and
        // leaves both templates at whatever scale they already had.
        if (Taxi == 0)
        {
            TakePassenger.transform.localScale = new Vector3(1.1f, 1f, 1.1f);
            OutPassenger.transform.localScale = new Vector3(1.1f, 1f, 1.1f);
        }
        else if (Taxi == 1)
        {
            // Taxi 1 narrows the templates on both axes, to 85% on X and 90% on Z.
            TakePassenger.transform.localScale = new Vector3(0.85f, 1f, 0.9f);
            OutPassenger.transform.localScale = new Vector3(0.85f, 1f, 0.9f);
        }
        else if (Taxi == 2)
        {
            // Taxi 2 widens only X by 10% and leaves Z at 1.
            TakePassenger.transform.localScale = new Vector3(1.1f, 1f, 1f);
            OutPassenger.transform.localScale = new Vector3(1.1f, 1f, 1f);
        }
        else if (Taxi == 3)
        {
            // Taxi 3 uses unit scale. This explicitly resets any scale a template carried in.
            TakePassenger.transform.localScale = new Vector3(1f, 1f, 1f);
            OutPassenger.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        else if (Taxi == 4)
        {
            // Taxi 4 is the opposite of taxi 2: it lengthens Z by 10% and leaves X at 1.
            TakePassenger.transform.localScale = new Vector3(1f, 1f,1.1f);
            OutPassenger.transform.localScale = new Vector3(1f, 1f, 1.1f);
        }
    }
    /// <summary>
    /// Chooses a hard-coded layout by the pair (Map, level). Each matching branch follows the same
    /// steps: clone N TakePassenger/OutPassenger pairs, append them in pair order, activate
    /// LevelParkingPlace[CurrentPlace], then set the taxi's position and Y rotation. If Map is not
    /// 1 or 2, or the level is outside 1 to 15, no branch runs. No markers are spawned and the taxi
    /// is not moved, but ChooseTaxi is still called at the end.
    /// </summary>
    void SetLevel()
    {
        // The same MyTaxi value used for scaling picks which entry of PlayArea.UserTaxi is moved.
        // UserTaxi must have at least MyTaxi + 1 entries, or the indexer throws.
        int CurrentTaxi = PlayerPrefs.GetInt("MyTaxi");// get current map taxi

        // A missing key reads as 0, which matches neither map branch. In that case the method only
        // reaches the ChooseTaxi call.
        int CurrentMap = PlayerPrefs.GetInt("Map");//get current map

        // Map 1 covers levels 1 to 15. The number of pairs grows with the level: one pair for
        // levels 1 to 4, two for levels 5 to 7, three for levels 8 to 14, and four for level 15.
        if (CurrentMap == 1)//if 1 map
        {
            // The key is built from the map number. For map 1 it reads "Map1Level", so each map
            // keeps its own level progress under a separate key.
            int CurrentMapLevel = PlayerPrefs.GetInt("Map" + CurrentMap + "Level");// get current map level
            // Level checks run in order from 1 to 15. A saved 0 or 16 falls through every check
            // and spawns nothing.
            if (CurrentMapLevel == 1)//map 1 level 1
            {

                // Position is in world space and rotation is explicit, and no parent is passed, so
                // the clone is created at the scene root. Only the X and Z values differ between
                // the markers here; Y stays close to -26.08, just below the taxi's -25.21.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(0.53f, -26.084f, 140.65f), Quaternion.identity);
                // Rotation is a yaw-only Euler angle. Throughout this method only 0, 90, 180 and
                // 270 degrees about Y are used, so each marker is turned to one of the four grid
                // directions. This drop-off point is reused unchanged in map 1 level 2.
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-223.4195f, -26.084f, 160.5625f), Quaternion.Euler(0f,90f,0f));

                // Append order is the play order. PlusCurrentPlace walks the list by index, so
                // swapping these two lines would make the player reach the OutPassenger marker
                // first.
                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                // Only this entry is activated here. The other clones keep whatever active state
                // the templates had when they were cloned, so the templates are expected to be
                // inactive if only one marker should be visible at a time.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                // This sets the transform directly and does not go through any physics call, so
                // the move takes effect immediately in the same frame as Start.
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(179.67f, -25.21f, 165.2f);
                // A 180 degree yaw turns the taxi to face world -Z at spawn.
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,180f,0f);

            }

            else if (CurrentMapLevel == 2)//map 1 level 2
            {

                // Level 2 changes only the pickup point and the taxi start compared with level 1.
                // The drop-off coordinates below are identical to those in level 1.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-2.030567f, -26.084f, 54.47f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-223.4195f, -26.084f, 160.5625f), Quaternion.Euler(0f, 90f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(161.4f, -25.21f, 83.15f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }

            else if (CurrentMapLevel == 3)//map 1 level 3
            {

                // Level 3 starts the taxi with identity rotation (0 degrees), facing world +Z.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(146.5f, -26.084f, 140.6f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-174.57f, -26.084f, 20.32f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(135.37f, -25.21f, -9.9f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,0f,0f);
            }

            else if (CurrentMapLevel == 4)//map 1 level 4
            {

                // The drop-off here is within a few hundredths of level 3's drop-off, (-174.6,
                // 20.51) against (-174.57, 20.32), so the two levels end at practically the same
                // place.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(146.44f, -26.084f, -89.37f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-174.6f, -26.084f, 20.51f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(90.4f, -25.21f, 255.5f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,90f,0f);
            }

            else if (CurrentMapLevel == 5)//map 1 level 5
            {

                // Level 5 is the first two-pair level, so LevelParkingPlace ends with 4 entries.
                // PlusCurrentPlace then needs four calls to reach completion: the first three move
                // to indices 1, 2 and 3, and the fourth makes CurrentPlace 4, equal to Count.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(109.1976f, -26.084f, 192.85f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(0.61f,-26.084f, -89.45f), Quaternion.identity);
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-164.25f, -26.084f, -89.45f), Quaternion.identity);
                // Z -26.085 differs from the usual -26.084 by one thousandth. That is well below
                // any visible offset, so it is only noted to explain why the values do not match
                // exactly.
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-223.52f, -26.085f, 160.31f), Quaternion.Euler(0f,90f,0f));

                // The pairs are appended as One, One, Two, Two, which keeps the even/odd split:
                // index 2 is the second TakePassenger clone and index 3 is the second OutPassenger
                // clone.
                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);


                // CurrentPlace is 0 here on first load, so index 0 (PassengerPlaceOne) is the only
                // marker made active. PassengerPlaceTwo stays in the template's state until
                // PlusCurrentPlace reaches index 2.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                // The taxi starts facing +X (90 degrees). The same pose is used in map 2 levels 3
                // and 4, but with a different position.
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-116.7f, -25.21f, 135.1f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,90f,0f);

            }

            else if (CurrentMapLevel == 6)//map 1 level 6
            {
                // The first pickup reuses the exact spot of level 5's last drop-off, (-223.52,
                // 160.31). Map 2 level 7 repeats this whole layout with the same taxi pose.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.52f, -26.085f, 160.31f), Quaternion.Euler(0f,90f,0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(27.94f,-26.084f, 250.56f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(146.59f, -26.084f, 140.54f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.3f, -26.084f, -89.58f), Quaternion.identity);

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(42.1f, -25.21f, 140.63f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }

            else if (CurrentMapLevel == 7)//map 1 level 7
            {
                // This layout, together with the taxi start (136, 53.7) at 0 degrees, is
                // duplicated exactly as map 2 level 6. Changes made here are not shared with that
                // copy.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-164.27f, -26.085f, 140.4f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(27.94f, -26.084f, 250.56f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.91f, -26.084f, 54.29f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.19f, -26.084f, 193f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(136f, -25.21f, 53.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 8)//map 1 level 8
            {
                // Level 8 is the first three-pair level and fills indices 0 to 5. Map 1 level 13
                // and map 2 level 9 repeat these six positions and the taxi pose exactly.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(0.61f, -26.084f, -89.44f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-174.64f, -26.084f, 250.49f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(0.64f, -26.084f, 140.43f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.26f, -26.084f, -89.43f), Quaternion.identity);
                // PassengerPlaceThree faces 180 degrees, unlike the identity-rotated pickups One
                // and Two. The rotation is set per clone and is not inherited from the template.
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.59f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.99f, -26.084f, 250.49f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                // With six entries, the sixth call to PlusCurrentPlace makes CurrentPlace 6 equal
                // to Count, and that call triggers completion.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(174.1f, -25.21f, 53.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,180f,0f);

            }

            else if (CurrentMapLevel == 9)//map 1 level 9
            {
                // The same six positions and taxi pose appear in map 1 level 14, map 2 level 10
                // and map 2 level 12. Map 2 levels 14 and 15 also reuse these pairs as part of
                // their layouts.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.5f,-26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                // This is the same activation step as in the other branches. It runs after all six
                // Adds, so index 0 already exists even though the list was empty before this
                // block.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                // The taxi starts at (-51.18, -11) facing +Z, which is the start shared by every
                // copy of this layout.
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.18f, -25.21f, -11f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 10)//map 1 level 10
            {
                // Level 10's three pairs are the first three pairs of level 15 and of map 2 level
                // 13, and all three start the taxi at (-100.4, 140.44) facing 270 degrees.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-1.95f, -26.084f, 54.23f), Quaternion.identity);
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-174.61f, -26.084f, 250.64f), Quaternion.Euler(0f,180f,0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(27.95f, -26.084f, 20.57f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(146.52f, -26.084f, 140.38f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(-164.3f, -26.084f, -89.5f), Quaternion.identity);

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-100.4f, -25.21f, 140.44f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }

            else if (CurrentMapLevel == 11)//map 1 level 11
            {
                // This layout is repeated as map 2 levels 8 and 11, and its three pairs open map 2
                // level 15. ParkingPlaceThree at (173.88, -68.87) sits a few hundredths from
                // PassengerPlaceTwo at (174, -68.89), so the third drop-off is practically where
                // the second pickup was.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.03f, -26.084f, 161.08f), Quaternion.Euler(0f,270f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(174f, -26.084f, -68.89f), Quaternion.Euler(0f,270f,0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.32f, -26.084f, -89.61f), Quaternion.Euler(0f,0f,0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(173.88f, -26.084f, -68.87f), Quaternion.Euler(0f, 270f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                // The start (-50.74, -5.7) at 0 degrees is shared with map 2 levels 8, 11 and 15.
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-50.74f, -25.21f, -5.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);


            }

            else if (CurrentMapLevel == 12)//map 1 level 12
            {
                // Level 12 is the only map 1 level whose drop-offs all face 0 or 180 degrees, and
                // it starts the taxi at (23.5, -89.86) facing 270 degrees.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.98f, -26.084f, 20.7f), Quaternion.Euler(0f,180f,0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(146.55f, -26.084f, 140.31f), Quaternion.Euler(0f,0f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(109.22f, -26.084f, 193.09f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.31f, -26.084f, 140.46f), Quaternion.Euler(0f, 0f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.96f, -26.084f, 250.54f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(23.5f, -25.21f, -89.86f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }

            else if (CurrentMapLevel == 13)//map 1 level 13
            {
                // These are the same coordinates, rotations and taxi start as level 8, so the two
                // levels play identically.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(0.61f, -26.084f, -89.44f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-174.64f, -26.084f, 250.49f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(0.64f, -26.084f, 140.43f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.26f, -26.084f, -89.43f), Quaternion.identity);
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.59f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.99f, -26.084f, 250.49f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(174.1f, -25.21f, 53.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f,180f,0f);

            }
            else if (CurrentMapLevel == 14)//map 1 level 14
            {
                // These are the same as level 9, down to the taxi pose.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.5f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.18f, -25.21f, -11f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            }

            else if (CurrentMapLevel == 15)//map 1 level 15
            {
                // Level 15 uses four pairs, so the list holds 8 entries and completion comes on
                // the eighth PlusCurrentPlace call.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-1.95f, -26.084f, 54.23f), Quaternion.identity);
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-174.61f, -26.084f, 250.64f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(27.95f, -26.084f, 20.57f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(146.52f, -26.084f, 140.38f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(-164.3f, -26.084f, -89.5f), Quaternion.identity);
                GameObject PassengerPlaceFour = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                // ParkingPlaceFour is cloned at exactly the same position and rotation as
                // PassengerPlaceOne, (27.92, 250.6) at 180 degrees. Both objects exist at once,
                // but only the one at CurrentPlace is activated here.
                GameObject ParkingPlaceFour = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);
                LevelParkingPlace.Add(PassengerPlaceFour);
                LevelParkingPlace.Add(ParkingPlaceFour);

                // Index 0 is activated. The other seven clones wait for PlusCurrentPlace.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-100.4f, -25.21f, 140.44f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }
        }

        else if (CurrentMap == 2)//if 2 map
        {
            // For map 2 the key becomes "Map2Level", so map 2 progress is read separately from map
            // 1. This local is declared inside the block and does not clash with the one in the
            // map 1 branch.
            int CurrentMapLevel = PlayerPrefs.GetInt("Map" + CurrentMap + "Level"); // get current map level
            // Map 2 has the same 1 to 15 range and uses one pair for levels 1 to 4, two for 5 to
            // 7, three for 8 to 12, four for 13 and 14, and five for 15.
            if (CurrentMapLevel == 1)//map 2 level 1
            {
                // Y -26.083 is one thousandth above the usual marker height. It is kept as
                // written.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-1.92f, -26.083f, -175.66f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-223.45f, -26.084f, -69.68f), Quaternion.Euler(0f, 90f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(153.33f, -25.21f, -147.35f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);


            }

            else if (CurrentMapLevel == 2)//map 2 level 2
            {

                // In level 2 the taxi starts at (-51.08, -166.1) facing +Z, which is close in X to
                // the map 1 starts that use about -51.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.94f, -26.084f, 20.51f), Quaternion.Euler(0f,180f,0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(146.56f, -26.084f, -89.44f),Quaternion.Euler(0f,0f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.08f, -25.21f, -166.1f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 3)//map 2 level 3
            {

                // Levels 3 and 4 use the same taxi start, (-113.9, -130.46) facing 90 degrees, and
                // differ only in their marker pair.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(109.17f, -26.084f, -36.97f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(0.58f, -26.084f, 140.37f), Quaternion.Euler(0f, 0f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-113.9f, -25.21f, -130.46f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            }

            else if (CurrentMapLevel == 4)//map 2 level 4
            {

                // The pickup at (-223.65, 160.35) is within about a tenth of the (-223.5, 160.35)
                // point used in several three-pair layouts.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.65f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(146.48f, -26.084f, 140.45f), Quaternion.Euler(0f, 0f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-113.9f, -25.21f, -130.46f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            }

            else if (CurrentMapLevel == 5)//map 2 level 5
            {

                // Both drop-offs in level 5 lie near (27.9x, 250.4x), so after the first pair the
                // second pair sends the taxi back to almost the same spot.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-164.35f, -26.084f, 140.45f), Quaternion.Euler(0f, 0f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(27.99f, -26.084f,250.41f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(0.64f,-26.084f,140.45f), Quaternion.Euler(0f,0f,0f));
                // (27.96, 250.48) differs from ParkingPlaceOne's (27.99, 250.41) by less than a
                // tenth on each axis.
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(27.96f,-26.084f,250.48f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);

                LevelParkingPlace[CurrentPlace].SetActive(true);


                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-111.9f, -25.21f, 49.8f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            }

            else if (CurrentMapLevel == 6)//map 2 level 6
            {

                // This layout is identical to map 1 level 7, including the taxi start (136, 53.7)
                // at 0 degrees.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-164.27f, -26.085f, 140.4f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(27.94f, -26.084f, 250.56f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.91f, -26.084f, 54.29f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.19f, -26.084f, 193f), Quaternion.Euler(0f,180f,0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(136f, -25.21f, 53.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 7)//map 2 level 7
            {
                // This layout is identical to map 1 level 6, including the taxi start (42.1,
                // 140.63) at 270 degrees.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.52f, -26.085f, 160.31f), Quaternion.Euler(0f,90f,0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(27.94f, -26.084f, 250.56f), Quaternion.Euler(0f,180f,0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(146.59f, -26.084f, 140.54f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.3f, -26.084f, -89.58f), Quaternion.identity);

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(42.1f, -25.21f, 140.63f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);

            }
            else if (CurrentMapLevel == 8)//map 2 level 8
            {
                // These are the same six markers and taxi pose as map 1 level 11. Map 2 level 11
                // repeats them again.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.03f, -26.084f, 161.08f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(174f, -26.084f, -68.89f), Quaternion.Euler(0f, 270f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.32f, -26.084f, -89.61f), Quaternion.Euler(0f, 0f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(173.88f, -26.084f, -68.87f), Quaternion.Euler(0f, 270f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-50.74f, -25.21f, -5.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);


            }

            else if (CurrentMapLevel == 9)//map 2 level 9
            {

                // This is the map 1 level 8 layout, also used by map 1 level 13, with the same
                // taxi start (174.1, 53.7) facing 180 degrees.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(0.61f, -26.084f, -89.44f), Quaternion.identity);
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-174.64f, -26.084f, 250.49f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(0.64f, -26.084f, 140.43f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.26f, -26.084f, -89.43f), Quaternion.identity);
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.59f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.99f, -26.084f, 250.49f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(174.1f, -25.21f, 53.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 180f, 0f);


            }

            else if (CurrentMapLevel == 10)//map 2 level 10
            {
                // This is the map 1 level 9 layout. Map 2 level 12 repeats it exactly.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.5f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.18f, -25.21f, -11f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 11)//map 2 level 11
            {
                // This layout is identical to level 8 of this map.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.03f, -26.084f, 161.08f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(174f, -26.084f, -68.89f), Quaternion.Euler(0f, 270f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.32f, -26.084f, -89.61f), Quaternion.Euler(0f, 0f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(173.88f, -26.084f, -68.87f), Quaternion.Euler(0f, 270f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-50.74f, -25.21f, -5.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 12)//map 2 level 12
            {

                // This layout is identical to level 10 of this map.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.5f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.18f, -25.21f, -11f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);


            }

            else if (CurrentMapLevel == 13)//map 2 level 13
            {
                // These are the same four pairs and taxi pose as map 1 level 15, including the
                // fourth drop-off that coincides with the first pickup.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(-1.95f, -26.084f, 54.23f), Quaternion.identity);
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-174.61f, -26.084f, 250.64f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(27.95f, -26.084f, 20.57f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(146.52f, -26.084f, 140.38f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(-164.3f, -26.084f, -89.5f), Quaternion.identity);
                GameObject PassengerPlaceFour = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceFour = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);
                LevelParkingPlace.Add(PassengerPlaceFour);
                LevelParkingPlace.Add(ParkingPlaceFour);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-100.4f, -25.21f, 140.44f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 270f, 0f);


            }

            else if (CurrentMapLevel == 14)//map 2 level 14
            {
                // The first three pairs come from the level 10/12 layout. The fourth pair reuses
                // the third pickup and drop-off of level 11, so the list reaches 8 entries.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(-223.5f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-189.51f, -26.084f, 54.15f), Quaternion.identity);
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject PassengerPlaceFour = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceFour = Instantiate(OutPassenger, new Vector3(173.88f, -26.084f, -68.87f), Quaternion.Euler(0f, 270f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);
                LevelParkingPlace.Add(PassengerPlaceFour);
                LevelParkingPlace.Add(ParkingPlaceFour);

                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-51.18f, -25.21f, -11f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);

            }

            else if (CurrentMapLevel == 15)//map 2 level 15
            {
                // Level 15 is the longest route: five pairs, or 10 entries. The first three pairs
                // are level 11's layout and the last two are the first two pairs of level 12, so
                // completion comes on the tenth PlusCurrentPlace call.
                GameObject PassengerPlaceOne = Instantiate(TakePassenger, new Vector3(27.92f, -26.084f, 250.6f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceOne = Instantiate(OutPassenger, new Vector3(174.03f, -26.084f, 161.08f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceTwo = Instantiate(TakePassenger, new Vector3(174f, -26.084f, -68.89f), Quaternion.Euler(0f, 270f, 0f));
                GameObject ParkingPlaceTwo = Instantiate(OutPassenger, new Vector3(-164.32f, -26.084f, -89.61f), Quaternion.Euler(0f, 0f, 0f));
                GameObject PassengerPlaceThree = Instantiate(TakePassenger, new Vector3(-174.64f, -26.084f, 20.54f), Quaternion.Euler(0f, 180f, 0f));
                GameObject ParkingPlaceThree = Instantiate(OutPassenger, new Vector3(173.88f, -26.084f, -68.87f), Quaternion.Euler(0f, 270f, 0f));
                // PassengerPlaceFour is at (-223.5, 160.35) and PassengerPlaceFive at (-1.93,
                // 54.25). Both are copied from level 12's first two pickups with the same
                // rotations.
                GameObject PassengerPlaceFour = Instantiate(TakePassenger, new Vector3(-223.5f, -26.084f, 160.35f), Quaternion.Euler(0f, 90f, 0f));
                GameObject ParkingPlaceFour = Instantiate(OutPassenger, new Vector3(174.06f, -26.084f, 161.07f), Quaternion.Euler(0f, 270f, 0f));
                GameObject PassengerPlaceFive = Instantiate(TakePassenger, new Vector3(-1.93f, -26.084f, 54.25f), Quaternion.identity);
                GameObject ParkingPlaceFive = Instantiate(OutPassenger, new Vector3(109.21f, -26.084f, -36.89f), Quaternion.Euler(0f, 180f, 0f));

                LevelParkingPlace.Add(PassengerPlaceOne);
                LevelParkingPlace.Add(ParkingPlaceOne);
                LevelParkingPlace.Add(PassengerPlaceTwo);
                LevelParkingPlace.Add(ParkingPlaceTwo);
                LevelParkingPlace.Add(PassengerPlaceThree);
                LevelParkingPlace.Add(ParkingPlaceThree);
                LevelParkingPlace.Add(PassengerPlaceFour);
                LevelParkingPlace.Add(ParkingPlaceFour);
                LevelParkingPlace.Add(PassengerPlaceFive);
                LevelParkingPlace.Add(ParkingPlaceFive);

                // Even with 10 clones, only index 0 is shown at first. The rest stay in the
                // template's state until PlusCurrentPlace reaches them.
                LevelParkingPlace[CurrentPlace].SetActive(true);

                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.position = new Vector3(-50.74f, -25.21f, -5.7f);
                GetComponent<PlayArea>().UserTaxi[CurrentTaxi].transform.rotation = Quaternion.Euler(0f, 0f, 0f);


            }
        }


        // This runs on every path through SetLevel, including when no map or level matched. It
        // comes after the taxi transform has been set, so ChooseTaxi sees the taxi already in
        // place.
        GetComponent<RMCSmoothCamera>().ChooseTaxi();
    }

    /// <summary>
    /// Advances the route by one step and is meant to be called from outside once per reached
    /// marker. A call while CurrentPlace is the last index finishes the level. The else branch
    /// indexes CurrentPlace - 1 without a bounds check, so a call after completion, or with an
    /// empty list, reads past the end and throws ArgumentOutOfRangeException. For example, with 4
    /// entries a fifth call indexes [4].
    /// </summary>
    public void PlusCurrentPlace() {
        // The index is incremented before it is compared with the list size, so the comparison
        // below asks whether a next marker exists. From 0 in a 2-entry list, it becomes 1 and 1 <
        // 2 is true.
        CurrentPlace++;
        // If a next marker exists, the code hides the old one and shows the new one. If not, it
        // only hides the old one and signals completion. For a 2-entry list, the second call makes
        // CurrentPlace 2, which is not less than 2, so control goes to the else branch.
        if (CurrentPlace < LevelParkingPlace.Count)
        {
            // CurrentPlace - 1 is the marker just reached. It is hidden before the next one is
            // shown, so two markers are never active after this method returns.
            LevelParkingPlace[CurrentPlace - 1].SetActive(false);
            // Each LevelParkingPlace entry must carry a bl_MiniMapItem. If it does not,
            // GetComponent returns null and reading cacheItem throws before the next marker is
            // shown. Only the cacheItem object is destroyed here; the marker itself stays in the
            // list, inactive.
            Destroy(LevelParkingPlace[CurrentPlace - 1].GetComponent<bl_MiniMapItem>().cacheItem);
            // This is the only place after SetLevel where a marker is activated, so the order of
            // LevelParkingPlace is the order the player sees.
            LevelParkingPlace[CurrentPlace].SetActive(true);
        }
        else {

            // The last marker gets the same hide-and-destroy treatment as in the branch above, so
            // no marker or minimap item is left over when the level ends.
            LevelParkingPlace[CurrentPlace - 1].SetActive(false);
            Destroy(LevelParkingPlace[CurrentPlace - 1].GetComponent<bl_MiniMapItem>().cacheItem);
            // The string overload of StartCoroutine looks up an IEnumerator method named
            // LevelCompleted on PlayArea and runs it on that component. Renaming that method
            // without updating this string breaks completion, and the compiler gives no error
            // because the name is only a string.
            GetComponent<PlayArea>().StartCoroutine("LevelCompleted");
        }


    }

}
