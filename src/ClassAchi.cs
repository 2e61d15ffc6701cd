/// <summary>
/// One achievement: its Play Games id, the steps it takes (1 for one unlocked at once) and its
/// local name.
/// </summary>
public class ClassAchi {
	public string id;
	public int steps;
	public string nameAchievement;
	public bool isMade;

	public ClassAchi(string id, int steps, string nameAchievement){
		this.id = id;
		this.steps = steps;
		this.nameAchievement = nameAchievement;
	}

	public void setMade(){
		isMade = true;
	}
}
