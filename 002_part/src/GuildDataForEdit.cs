/// <summary>
/// Holds a guild's edited description, privacy and required honor, which are set once in the
/// constructor and then only read. The privacy enum is stored as its ToString name.
/// </summary>
public class GuildDataForEdit {

	private string newDescription;
	private string newPrivacity;
    private int newHonor;


    public GuildDataForEdit(string newDesc,GuildType newPrivacity,int newHonor){
        this.newHonor = newHonor;
		newDescription=newDesc;
		this.newPrivacity=newPrivacity.ToString();
	}

	public string Description {
		get {
			return newDescription;

		}
	}

	public string Privacity {
		get {
			return newPrivacity;
		}
	}
    public int Honor {
        get {
            return newHonor;
        }
    }
}
