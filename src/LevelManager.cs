/*
 * Holds the difficulty table as a list of LevelParameters rows, which ObstacleManager indexes by
 * its zero-based current level. The rows are added in Awake, which Unity runs before the Start
 * methods of objects loaded with the scene, so the table is filled before ObstacleManager reads it
 * in its Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// A row's position is its level index. ObstacleManager takes Count - 1 as the last level and
	/// keeps using that row once play passes it. GameOver reuses the LevelTime values for scoring.
	/// </summary>
	public List<LevelParameters> levelParametersList = new List<LevelParameters>();	

	void Awake(){
		//create a list for level parameters
		levelParametersList.Add (new LevelParameters (0, 10, 4f, 0.5f, 3, 1, -2));//level 0
		levelParametersList.Add (new LevelParameters (1, 10, 3.5f, 1.5f, 2.5f, 1, -3));//level 1
		levelParametersList.Add (new LevelParameters (2, 10, 3f, 1.5f, 2f, 2, -3.2f));//level 2
		levelParametersList.Add (new LevelParameters (3, 10, 2.5f, 2.5f, 2f, 2, -3.2f));//level 3
		levelParametersList.Add (new LevelParameters (4, 10, 2f, 2.5f, 1.5f, 2, -3.2f));//level 4
		levelParametersList.Add (new LevelParameters (5, 10, 2f, 3.5f, 1.3f, 3, -3.5f));//level 5
		levelParametersList.Add (new LevelParameters (6, 10, 2.5f, 3.5f, 1.5f, 4, -3.5f));//level 6
		levelParametersList.Add (new LevelParameters (7, 10, 2.3f, 3.5f, 1.3f, 4, -3.9f));//level 7
		levelParametersList.Add (new LevelParameters (8, 10, 2.1f, 3.5f, 1.3f, 4, -4f));//level 8
		levelParametersList.Add (new LevelParameters (9, 10, 2f, 3.5f, 1.3f, 4, -4.2f));//level 9
		levelParametersList.Add (new LevelParameters (10, 10, 1.8f, 3.5f, 1.3f, 4, -4.5f));//level 10
		levelParametersList.Add (new LevelParameters (11, 10, 1.7f, 3.7f, 1.3f, 4, -4.7f));//level 11
		levelParametersList.Add (new LevelParameters (12, 10, 1.7f, 3.7f, 1.2f, 4, -4.8f));//level 12
		levelParametersList.Add (new LevelParameters (13, 10, 1.7f, 3.8f, 1.2f, 4, -4.9f));//level 13
		levelParametersList.Add (new LevelParameters (14, 10, 1.5f, 3.9f, 1.1f, 4, -5));//level 14
		levelParametersList.Add (new LevelParameters (15, 10, 2f, 3.9f, 1.5f, 5, -5));//level 15
		levelParametersList.Add (new LevelParameters (16, 10, 2f, 4f, 1.4f, 5, -5));//level 16
		levelParametersList.Add (new LevelParameters (17, 10, 1.7f, 4f, 1.3f, 5, -5));//level 17
		levelParametersList.Add (new LevelParameters (18, 10, 1.5f, 4f, 1.2f, 5, -5));//level 18
	}

	//level parameter object
	public class LevelParameters{
		/// <summary>
		/// A plain data row. ObstacleManager copies its fields into its own current values each
		/// time a level starts.
		/// </summary>
		public int Level;
		public int LevelTime;
		public float ObstacleInstantiateFrequence, ExplosionForce, ObstacleExplosionCountdownTimer;
		public int BarrelCreatedAtOnce;
		public float StickBottomBoundYPos;		

		public LevelParameters(int level, int levelTime, float obstacleInstantiateFrequence, float explosionForce, float obstacleExplosionCountdownTimer, int barrelCreatedAtOnce, float stickBottomBoundYPos){
			this.Level = level;
			this.LevelTime = levelTime;
			this.ObstacleInstantiateFrequence = obstacleInstantiateFrequence;
			this.ExplosionForce = explosionForce;
			this.ObstacleExplosionCountdownTimer = obstacleExplosionCountdownTimer;
			this.BarrelCreatedAtOnce = barrelCreatedAtOnce;
			this.StickBottomBoundYPos = stickBottomBoundYPos;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
}
