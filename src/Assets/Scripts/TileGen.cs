/*
 * Lays out a randomized level by moving pre-placed tile, barrel and cola objects to fixed grid
 * positions, and re-rolls that layout as hack counters go inactive. Start calls Refresh once.
 * Refresh draws a chain of Random.Range values in order, and later steps read positions that
 * earlier steps wrote: checker tiles 1 and 2 decide where checker tile 3 may go, and checker tile
 * 3 decides where grass tile 4 and ice tiles 2 to 4 go. Update polls the four hack counter objects
 * every frame and deactivates a target once all four are inactive. When the refresh option is on,
 * Update also records each newly inactive counter in a hacked flag and calls Refresh again. The
 * hacked flags are the only state carried between calls; once any is set, Refresh first parks the
 * checker, grass, ice, slime and lava tiles at a holding spot and stops moving the barrel.
 */
using UnityEngine;

[System.Serializable]
public class TileGen : MonoBehaviour
{			
		//Tile Objects

		public GameObject tileChecker1;
		public GameObject tileChecker2;
		public GameObject tileChecker3;

		/// <summary>
		/// Grass tiles 1 and 2 fill the corners the checkers leave, grass 3 sits at x ±50 and z 0,
		/// and grass 4 shares the edge cells with ice tiles 2 to 4.
		/// </summary>
		public GameObject tileGrass1;
		public GameObject tileGrass2;
		public GameObject tileGrass3;
		public GameObject tileGrass4;

		/// <summary>
		/// Ice tile 1 takes the x ±50, z 0 cell that grass tile 3 leaves free; ice tiles 2 to 4
		/// fill the edge cells left after checker 3 and grass 4.
		/// </summary>
		public GameObject tileIce1;
		public GameObject tileIce2;
		public GameObject tileIce3;
		public GameObject tileIce4;

		/// <summary>
		/// Meat and slime tiles are placed by coin flips in the lava step of Refresh, and every
		/// branch there sets all eight of them.
		/// </summary>
		public GameObject tileMeat1;
		public GameObject tileMeat2;
		public GameObject tileMeat3;
		public GameObject tileMeat4;

		public GameObject tileSlime1;
		public GameObject tileSlime2;
		public GameObject tileSlime3;
		public GameObject tileSlime4;

		/// <summary>
		/// Lava 1 takes x ±50, z 50; lava 2 and 3 come from one of four fixed pairs of cells for
		/// each lava 1 choice.
		/// </summary>
		public GameObject tileLava1;
		public GameObject tileLava2;
		public GameObject tileLava3;

		//placable objects
		public GameObject barrel;
		/// <summary>
		/// Moved to one of three spots at y -75 on every Refresh, whether or not a hack has been
		/// recorded.
		/// </summary>
		public GameObject cola;

		//hacking scupts
		public GameObject hackCounter1;
		public GameObject hackCounter2;
		public GameObject hackCounter3;
		public GameObject hackCounter4;
		/// <summary>
		/// Set in Update when the matching counter first reads inactive, and never cleared here, so
		/// each counter can trigger at most one Refresh. Any true flag makes Refresh park the old
		/// tiles and skip the barrel.
		/// </summary>
		private bool hacked1 = false;
		private bool hacked2 = false;
		private bool hacked3 = false;
		private bool hacked4 = false;

		/// <summary>
		/// Deactivated by Update once all four counters are inactive; this happens whatever the
		/// refresh option is set to.
		/// </summary>
		public GameObject targetDeactivate;
		/// <summary>
		/// When false, Update never sets the hacked flags, so Refresh only runs from Start unless
		/// something else calls it.
		/// </summary>
		public bool refreshLevelEveryTimeYouHackAComputer = false;
	
		/// <summary>
		/// Unity calls Start once, before the first Update. No hacked flag is set yet, so this
		/// first layout moves the barrel and skips the parking step.
		/// </summary>
		public virtual void Start(){
				Refresh ();
		}

		/// <summary>
		/// Each draw below uses Random.Range with int arguments, whose upper bound is exclusive:
		/// Range(1, 5) yields 1 to 4, and Range(1, 3) yields 1 or 2. Each if/else chain covers
		/// every value its draw can return. Later steps compare transform.position against exact
		/// Vector3 values written earlier in this method. A coordinate changed in one step must
		/// therefore also change in every comparison that reads it, or the branch that depends on
		/// it places nothing.
		/// </summary>
		public virtual void Refresh ()
	{
			// Runs only on calls made after Update has recorded a hack. It moves the listed tiles
			// to one shared point at (0, -25, -150) before the new layout is written.
			if (hacked1 == true || hacked2 == true || hacked3 == true || hacked4 == true){
					//move the old map
					tileChecker1.transform.position = new Vector3 (0, -25, -150);
					tileChecker2.transform.position = new Vector3 (0, -25, -150);
					tileChecker3.transform.position = new Vector3 (0, -25, -150);
					tileGrass1.transform.position = new Vector3 (0, -25, -150);
					tileGrass2.transform.position = new Vector3 (0, -25, -150);
					tileGrass3.transform.position = new Vector3 (0, -25, -150);
					tileGrass4.transform.position = new Vector3 (0, -25, -150);
					
					tileIce1.transform.position = new Vector3 (0, -25, -150);
					tileIce2.transform.position = new Vector3 (0, -25, -150);
					tileIce3.transform.position = new Vector3 (0, -25, -150);
					tileIce4.transform.position = new Vector3 (0, -25, -150);
					
					
					tileSlime1.transform.position = new Vector3 (0, -25, -150);
					tileSlime2.transform.position = new Vector3 (0, -25, -150);
					tileSlime3.transform.position = new Vector3 (0, -25, -150);
					tileSlime4.transform.position = new Vector3 (0, -25, -150);
					
					tileLava1.transform.position = new Vector3 (0, -25, -150);
					tileLava2.transform.position = new Vector3 (0, -25, -150);
					tileLava3.transform.position = new Vector3 (0, -25, -150);
			}
		
	//generates the map
			int mazeRand = Random.Range (1, 5);
			int controlRand = Random.Range (1, 4);
			if (mazeRand == 1) {
					tileChecker1.transform.position = new Vector3 (100, -25, 100);
					if (controlRand == 1) {
							tileChecker2.transform.position = new Vector3 (100, -25, -100);
							tileGrass1.transform.position = new Vector3 (-100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 2) {
							tileChecker2.transform.position = new Vector3 (-100, -25, 100);
							tileGrass1.transform.position = new Vector3 (100, -25, -100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 3) {
							tileChecker2.transform.position = new Vector3 (-100, -25, -100);
							tileGrass1.transform.position = new Vector3 (-100, -25, 100);
							tileGrass2.transform.position = new Vector3 (100, -25, -100);
					}
			} else if (mazeRand == 2) {
					tileChecker1.transform.position = new Vector3 (100, -25, -100);
					if (controlRand == 1) {
							tileChecker2.transform.position = new Vector3 (100, -25, 100);
							tileGrass1.transform.position = new Vector3 (-100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 2) {
							tileChecker2.transform.position = new Vector3 (-100, -25, 100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 3) {
							tileChecker2.transform.position = new Vector3 (-100, -25, -100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, 100);
					}
			} else if (mazeRand == 3) {
					tileChecker1.transform.position = new Vector3 (-100, -25, 100);
					if (controlRand == 1) {
							tileChecker2.transform.position = new Vector3 (100, -25, 100);
							tileGrass1.transform.position = new Vector3 (100, -25, -100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 2) {
							tileChecker2.transform.position = new Vector3 (100, -25, -100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, -100);
					} else if (controlRand == 3) {
							tileChecker2.transform.position = new Vector3 (-100, -25, -100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (100, -25, -100);
					}
			} else if (mazeRand == 4) {
					tileChecker1.transform.position = new Vector3 (-100, -25, -100);
					if (controlRand == 1) {
							tileChecker2.transform.position = new Vector3 (100, -25, 100);
							tileGrass1.transform.position = new Vector3 (100, -25, -100);
							tileGrass2.transform.position = new Vector3 (-100, -25, 100);
					} else if (controlRand == 2) {
							tileChecker2.transform.position = new Vector3 (100, -25, -100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (-100, -25, 100);
					} else if (controlRand == 3) {
							tileChecker2.transform.position = new Vector3 (-100, -25, 100);
							tileGrass1.transform.position = new Vector3 (100, -25, 100);
							tileGrass2.transform.position = new Vector3 (100, -25, -100);
					}
			}
	
			// A coin flip mirrors grass 3 and ice 1 across x = 0 on the z = 0 row; the two sit at
			// different heights, -23 and -24.
			int randIceNatSpot = Random.Range (1, 3);
			if (randIceNatSpot == 1) {
					tileGrass3.transform.position = new Vector3 (50, -23, 0);
					tileIce1.transform.position = new Vector3 (-50, -24, 0);
			} else if (randIceNatSpot == 2) {
					tileGrass3.transform.position = new Vector3 (-50, -23, 0);
					tileIce1.transform.position = new Vector3 (50, -24, 0);
			}
	
			// These two pairs are the only draws that put the two checkers on (100, 100) and
			// (-100, -100) together. mazeRand 1 with controlRand 3 gives checker 1 at (100, 100)
			// and checker 2 at (-100, -100), and mazeRand 4 with controlRand 1 gives the reverse.
			// In that case checker 3 is fixed at (0, -23, -100) with no further draw. Because &&
			// binds tighter than ||, the test reads as two pairs.
			if (mazeRand == 1 && controlRand == 3 || mazeRand == 4 && controlRand == 1) {
					tileChecker3.transform.position = new Vector3 (0, -23, -100);
			} else { 
					//rest of if statment will run randon dir
					int randTracker3Locon = Random.Range (1, 4);
					int random3TracGen = Random.Range (1, 5);
					// This test never matches both corners at once, because that pairing was
					// already caught above. With a checker at (100, 100), checker 3 goes next to
					// the (-100, -100) corner at (-100, -50) or (-50, -100), or to (0, -100) on a
					// roll of 3.
					if (tileChecker1.transform.position == new Vector3 (100, -25, 100) || tileChecker2.transform.position == new Vector3 (100, -25, 100)) {
							if (randTracker3Locon == 1)
									tileChecker3.transform.position = new Vector3 (-100, -23, -50);
							else if (randTracker3Locon == 2)
									tileChecker3.transform.position = new Vector3 (-50, -23, -100);
							else if (randTracker3Locon == 3)
									tileChecker3.transform.position = new Vector3 (0, -23, -100);
					} else if (tileChecker1.transform.position == new Vector3 (-100, -25, -100) || tileChecker2.transform.position == new Vector3 (-100, -25, -100)) {
							// Mirror of the case above: a checker at (-100, -100) sends checker 3
							// next to the (100, 100) corner, at (100, 50) or (50, 100), or to (0,
							// -100) on a roll of 3.
							if (randTracker3Locon == 1)
									tileChecker3.transform.position = new Vector3 (100, -23, 50);
							else if (randTracker3Locon == 2)
									tileChecker3.transform.position = new Vector3 (50, -23, 100);
							else if (randTracker3Locon == 3)
									tileChecker3.transform.position = new Vector3 (0, -23, -100);
					} else if (random3TracGen == 1)
							tileChecker3.transform.position = new Vector3 (100, -23, 50);
					else if (random3TracGen == 2)
							tileChecker3.transform.position = new Vector3 (50, -23, 100);
					else if (random3TracGen == 3)
							tileChecker3.transform.position = new Vector3 (-50, -23, -100);
					else if (random3TracGen == 4)
							tileChecker3.transform.position = new Vector3 (-100, -23, -50);
			}
	
			// Checker 3 always ends on one of five edge cells: (0, -100), (-50, -100), (-100,
			// -50), (100, 50) or (50, 100). This step fills the other four cells with grass 4 and
			// ice 2 to 4, one tile per cell. The first branch handles the two cells on the z =
			// -100 row, and the else branch handles the other three.
			if (tileChecker3.transform.position == new Vector3 (0, -23, -100) || tileChecker3.transform.position == new Vector3 (-50, -23, -100)) {
					// snowMan (1 to 4) picks which of the four free cells grass 4 takes, and the
					// ice tiles fill the rest. Example: with checker 3 at (0, -23, -100), snowMan
					// 2 puts grass 4 at (-100, -23, -50) and ice 2, 3 and 4 at (50, 100), (100,
					// 50) and (-50, -100).
					int snowMan = Random.Range (1, 5);
					if (tileChecker3.transform.position == new Vector3 (0, -23, -100)) {
							if (snowMan == 1) {
									tileGrass4.transform.position = new Vector3 (-50, -23, -100);
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (100, -24, 50);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (snowMan == 2) {
									tileGrass4.transform.position = new Vector3 (-100, -23, -50);
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (100, -24, 50);
									tileIce4.transform.position = new Vector3 (-50, -24, -100);
							} else if (snowMan == 3) {
									tileGrass4.transform.position = new Vector3 (50, -23, 100);
									tileIce2.transform.position = new Vector3 (-50, -24, -100);
									tileIce3.transform.position = new Vector3 (100, -24, 50);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (snowMan == 4) {
									tileGrass4.transform.position = new Vector3 (100, -23, 50);
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (-100, -24, -50);
									tileIce4.transform.position = new Vector3 (-50, -24, -100);
							}
					} else if (tileChecker3.transform.position == new Vector3 (-50, -23, -100)) {
							if (snowMan == 1) {
									tileGrass4.transform.position = new Vector3 (0, -23, -100);
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (100, -24, 50);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (snowMan == 2) {
									tileGrass4.transform.position = new Vector3 (-100, -23, -50);
									tileIce2.transform.position = new Vector3 (50, -23, 100);
									tileIce3.transform.position = new Vector3 (100, -23, 50);
									tileIce4.transform.position = new Vector3 (0, -23, -100);
							} else if (snowMan == 3) {
									tileGrass4.transform.position = new Vector3 (50, -23, 100);
									tileIce2.transform.position = new Vector3 (0, -24, -100);
									tileIce3.transform.position = new Vector3 (100, -24, 50);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (snowMan == 4) {
									tileGrass4.transform.position = new Vector3 (100, -23, 50);
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (0, -24, -100);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							}
					}
			} else {
					// snowMan2 puts grass 4 on (0, -100) for 1 or on (-50, -100) for 2. The ice
					// tiles then take the other z = -100 cell and the two edge cells that checker
					// 3 left free. Example: with checker 3 at (100, -23, 50), snowMan2 1 gives ice
					// 2 at (50, 100), ice 3 at (-50, -100) and ice 4 at (-100, -50).
					int snowMan2 = Random.Range (1, 3);
					if (snowMan2 == 1) {
							tileGrass4.transform.position = new Vector3 (0, -23, -100);
							if (tileChecker3.transform.position == new Vector3 (50, -23, 100)) {
									tileIce2.transform.position = new Vector3 (100, -24, 50);
									tileIce3.transform.position = new Vector3 (-50, -24, -100);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (tileChecker3.transform.position == new Vector3 (100, -23, 50)) {
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (-50, -24, -100);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (tileChecker3.transform.position == new Vector3 (-100, -23, -50)) {
									tileIce2.transform.position = new Vector3 (100, -24, 50);
									tileIce3.transform.position = new Vector3 (-50, -24, -100);
									tileIce4.transform.position = new Vector3 (50, -24, 100);
							}
					} else if (snowMan2 == 2) {
							tileGrass4.transform.position = new Vector3 (-50, -23, -100);
							if (tileChecker3.transform.position == new Vector3 (50, -23, 100)) {
									tileIce2.transform.position = new Vector3 (100, -24, 50);
									tileIce3.transform.position = new Vector3 (0, -24, -100);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (tileChecker3.transform.position == new Vector3 (100, -23, 50)) {
									tileIce2.transform.position = new Vector3 (50, -24, 100);
									tileIce3.transform.position = new Vector3 (0, -24, -100);
									tileIce4.transform.position = new Vector3 (-100, -24, -50);
							} else if (tileChecker3.transform.position == new Vector3 (-100, -23, -50)) {
									tileIce2.transform.position = new Vector3 (100, -24, 50);
									tileIce3.transform.position = new Vector3 (50, -24, 100);
									tileIce4.transform.position = new Vector3 (0, -24, -100);
							}
					
					}
			}
	
			// All six values are drawn on every call, whether or not the chosen branch reads them.
			// lavaGenRand (1 to 2) picks lava 1's cell, and tLava2MetSlimLoc (1 to 4) picks the
			// pair of cells for lava 2 and 3. loc1 to loc4 are independent coin flips, each
			// choosing between two arrangements of meat and slime tiles.
			int lavaGenRand = Random.Range (1, 3);
			int tLava2MetSlimLoc = Random.Range (1, 5);
			int loc1 = Random.Range (1, 3);
			int loc2 = Random.Range (1, 3);
			int loc3 = Random.Range (1, 3);
			int loc4 = Random.Range (1, 3);
	
				// Lava sits at y -27, slime at -26 and meat at -29, on the same ±50 and ±100 grid
				// of x and z as the tiles above. Every combination of draws below sets all three
				// lava tiles, all four meat tiles and all four slime tiles.
				if (lavaGenRand == 1) {
						tileLava1.transform.position = new Vector3 (50, -27, 50);
						if (tLava2MetSlimLoc == 1) {
								tileLava2.transform.position = new Vector3 (-100, -27, 0);
								tileLava3.transform.position = new Vector3 (-50, -27, 50);
								// A loc1 or loc2 flip swaps one meat tile and one slime tile
								// between two fixed cells. Here loc1 1 gives meat 1 at (-100, 50)
								// and slime 1 at (-50, -50), and loc1 2 gives the reverse.
								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileSlime1.transform.position = new Vector3 (-50, -26, -50);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (-50, -29, -50);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
								}

								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										tileSlime2.transform.position = new Vector3 (0, -26, 100);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (0, -29, 100);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}

								// loc4 arranges meat 3, meat 4, slime 3 and slime 4 over one set
								// of four cells. Both values use the same four cells; only which
								// tile sits on each cell differs.
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (100, -29, 0);
										tileMeat4.transform.position = new Vector3 (50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (100, -26, 0);
										tileSlime4.transform.position = new Vector3 (50, -26, -50);
								}
						} else if (tLava2MetSlimLoc == 2) {
								tileLava2.transform.position = new Vector3 (-100, -27, 0);
								tileLava3.transform.position = new Vector3 (0, -27, 100);
								// loc3 is read only in cases 2 and 3 of this lava branch. There it
								// places meat 1 and 2 and slime 1 and 2 as one block, instead of
								// separate loc1 and loc2 flips.
								if (loc3 == 1) {
										//meat
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										//slime
										tileSlime1.transform.position = new Vector3 (-50, -26, 50);
										tileSlime2.transform.position = new Vector3 (-50, -26, -50);
								} else if (loc3 == 2) {
										//meat
										tileMeat1.transform.position = new Vector3 (-50, -29, 50);
										tileMeat2.transform.position = new Vector3 (-50, -29, -50);
										//slime
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}

								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (100, -29, 0);
										tileMeat4.transform.position = new Vector3 (50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (100, -26, 0);
										tileSlime4.transform.position = new Vector3 (50, -26, -50);
								}
						} else if (tLava2MetSlimLoc == 3) {
								tileLava2.transform.position = new Vector3 (-100, -27, 0);
								tileLava3.transform.position = new Vector3 (100, -27, 0);
								if (loc3 == 1) {
										//meat
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										//slime
										tileSlime1.transform.position = new Vector3 (-50, -26, 50);
										tileSlime2.transform.position = new Vector3 (0, -26, 100);
								} else if (loc3 == 2) {
										tileMeat1.transform.position = new Vector3 (-50, -29, 50);
										tileMeat2.transform.position = new Vector3 (0, -29, 100);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (50, -26, -50);
										tileSlime4.transform.position = new Vector3 (-50, -26, -50);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (50, -29, -50);
										tileMeat4.transform.position = new Vector3 (-50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								}
						} else if (tLava2MetSlimLoc == 4) {
								tileLava2.transform.position = new Vector3 (-50, -27, 50);
								tileLava3.transform.position = new Vector3 (100, -27, 0);
								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 0);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileSlime1.transform.position = new Vector3 (-100, -26, 0);
								}
								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										tileSlime2.transform.position = new Vector3 (0, -26, 100);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (0, -29, 100);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (50, -29, -50);
										tileMeat4.transform.position = new Vector3 (-50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (50, -26, -50);
										tileSlime4.transform.position = new Vector3 (-50, -26, -50);
								}
						}
				} else if (lavaGenRand == 2) {
						// In this half lava 1 moves to (-50, -27, 50) and loc3 is never read; meat
						// and slime follow loc1, loc2 and loc4 only.
						tileLava1.transform.position = new Vector3 (-50, -27, 50);
						if (tLava2MetSlimLoc == 1) {
								tileLava2.transform.position = new Vector3 (100, -27, 0);
								tileLava3.transform.position = new Vector3 (50, -27, 50);

								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 0);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileSlime1.transform.position = new Vector3 (-100, -26, 0);
								}
								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										tileSlime2.transform.position = new Vector3 (0, -26, 100);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (0, -29, 100);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (50, -29, -50);
										tileMeat4.transform.position = new Vector3 (-50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (50, -26, -50);
										tileSlime4.transform.position = new Vector3 (-50, -26, -50);
								}
						} else if (tLava2MetSlimLoc == 2) {
								tileLava2.transform.position = new Vector3 (100, -27, 0);
								tileLava3.transform.position = new Vector3 (0, -27, 100);

								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 0);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileSlime1.transform.position = new Vector3 (-100, -26, 0);
								}
								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										tileSlime2.transform.position = new Vector3 (50, -26, 50);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (50, -29, 50);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}

								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (50, -29, -50);
										tileMeat4.transform.position = new Vector3 (-50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (50, -26, -50);
										tileSlime4.transform.position = new Vector3 (-50, -26, -50);
								}

						} else if (tLava2MetSlimLoc == 3) {
								tileLava2.transform.position = new Vector3 (100, -27, 0);
								tileLava3.transform.position = new Vector3 (-100, -27, 0);

								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-50, -29, 100);
										tileSlime1.transform.position = new Vector3 (0, -26, 100);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (0, -29, 100);
										tileSlime1.transform.position = new Vector3 (-50, -26, 100);
								}
								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-100, -29, 50);
										tileSlime2.transform.position = new Vector3 (50, -26, 50);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (50, -29, 50);
										tileSlime2.transform.position = new Vector3 (-100, -26, 50);
								}
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (50, -29, -50);
										tileMeat4.transform.position = new Vector3 (-50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (50, -26, -50);
										tileSlime4.transform.position = new Vector3 (-50, -26, -50);
								}

						} else if (tLava2MetSlimLoc == 4) {
								tileLava2.transform.position = new Vector3 (50, -27, 50);
								tileLava3.transform.position = new Vector3 (-100, -27, 0);
					
								if (loc1 == 1) {
										tileMeat1.transform.position = new Vector3 (-100, -29, 50);
										tileSlime1.transform.position = new Vector3 (-50, -26, -50);
								} else if (loc1 == 2) {
										tileMeat1.transform.position = new Vector3 (-50, -29, -50);
										tileSlime1.transform.position = new Vector3 (-100, -26, 50);
								}
								if (loc2 == 1) {
										tileMeat2.transform.position = new Vector3 (-50, -29, 100);
										tileSlime2.transform.position = new Vector3 (0, -26, 100);
								} else if (loc2 == 2) {
										tileMeat2.transform.position = new Vector3 (0, -29, 100);
										tileSlime2.transform.position = new Vector3 (-50, -26, 100);
								}
								if (loc4 == 1) {
										tileMeat3.transform.position = new Vector3 (100, -29, 0);
										tileMeat4.transform.position = new Vector3 (50, -29, -50);
										tileSlime3.transform.position = new Vector3 (100, -26, -50);
										tileSlime4.transform.position = new Vector3 (50, -26, -100);
								} else if (loc4 == 2) {
										tileMeat3.transform.position = new Vector3 (100, -29, -50);
										tileMeat4.transform.position = new Vector3 (50, -29, -100);
										tileSlime3.transform.position = new Vector3 (100, -26, 0);
										tileSlime4.transform.position = new Vector3 (50, -26, -50);
								}
						}
				}

		
		// The barrel is placed only while every hacked flag is still false. It reads checker 3's
		// position, so it must run after the checker 3 step above. The barrel keeps its own y, so
		// it starts from whatever height it already had.
		if (!hacked1 && !hacked2 && !hacked3 && !hacked4) { 
				barrel.transform.position = new Vector3(tileChecker3.transform.position.x, barrel.transform.position.y, tileChecker3.transform.position.z);
				// Turning isKinematic off hands the barrel to the physics engine, so it moves
				// under forces such as gravity from that kept height. Refreshes made after a hack
				// leave it wherever physics put it.
				barrel.GetComponent<Rigidbody>().isKinematic = false;
		}

		// colaRand (1 to 3) picks one of three cola spots, all at y -75 and 150 units from the
		// centre along one axis. This runs on every call, including calls made after a hack.
		int colaRand = Random.Range (1,4);
		if (colaRand == 1) {
			cola.transform.position = new Vector3(0, -75, -150);
		} else if (colaRand == 2) {
			cola.transform.position = new Vector3(150, -75, 0);
		} else if (colaRand == 3) {
			cola.transform.position = new Vector3(-150, -75, 0);
		}
	}
			

	/// <summary>
	/// Runs every frame, so the deactivation below repeats each frame while all four counters stay
	/// inactive. Calling SetActive(false) on an object that is already inactive leaves it as it is.
	/// </summary>
	public virtual void Update(){
		if( hackCounter1.activeSelf == false && hackCounter2.activeSelf == false && hackCounter3.activeSelf == false && hackCounter4.activeSelf == false){
			targetDeactivate.SetActive(false);
		}

			// Each counter is checked in turn, and its flag is set before Refresh runs. That way
			// the Refresh call already sees a hack and parks the old tiles, and a counter that
			// stays inactive can't trigger again on the next frame. If two counters go inactive in
			// the same frame, Refresh runs twice in that frame and the second layout replaces the
			// first.
			if (refreshLevelEveryTimeYouHackAComputer == true){
			if (hacked1 == false && hackCounter1.activeSelf == false) {
				hacked1 = true;
				Refresh ();
			}
			if (hacked2 == false && hackCounter2.activeSelf == false) {
				hacked2 = true;
				Refresh ();
			}
			if (hacked3 == false && hackCounter3.activeSelf == false) {
				hacked3 = true;
				Refresh ();
			}
			if (hacked4 == false && hackCounter4.activeSelf == false) {
				hacked4 = true;
				Refresh ();
			}
		}
	}
		

		
}
