/*
 * Ranks the racers every frame: for each one it counts the others ahead of it and sets Position to
 * that count plus one.
 */
using UnityEngine;

public class PlayersPositionHandler : MonoBehaviour {
	public Positioner[] PlayersLocals;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	   for(int i=0;i<PlayersLocals.Length;i++){
		 CalculatePosition(PlayersLocals[i]);
	}
		
	}

	void CalculatePosition(Positioner selected){
		selected.Position = 0;
		selected.OpponentsAheadMe = 0;
		// A racer counts as ahead with more laps, or the same lap and a higher currentPoint, or
		// both equal and a smaller distance; a full tie counts neither, so tied racers share a
		// position.
		for(int i = 0; i < PlayersLocals.Length; ++i) {
			Positioner p = PlayersLocals[i];
			if (selected != p) {
				if(selected.lapNumnber < p.lapNumnber){
					selected.OpponentsAheadMe++;
				}else{ 
					if(selected.lapNumnber == p.lapNumnber){
						if(selected.currentPoint < p.currentPoint) {
							selected.OpponentsAheadMe++;
						} else {
							if(selected.currentPoint == p.currentPoint) {
								if(selected.distance > p.distance) {
									selected.OpponentsAheadMe++;
								}
							}
						}
					}
				}
			}
		}
		selected.Position = selected.OpponentsAheadMe + 1;
	}
}
