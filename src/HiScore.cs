/// <summary>
/// One row of the hi-score table: a run's distance and its character; an empty row has manIndex -1.
/// </summary>
public class HiScore {

	public float distance;
	public int manIndex;

	public HiScore(float distance, int manIndex){
		this.distance = distance;
		this.manIndex = manIndex;
	}
}
