/*
 * Keeps battle names, difficulties and ship types for 13 battles, persists across scene loads and
 * stores them in PlayerPrefs as semicolon-joined strings. Awake keeps one surviving instance.
 * Start seeds default values and loads the saved ones. Other code sets currentLevel, changes
 * difficulties and calls SaveState. Only levels and difficulties are written back, so ships keeps
 * the values it was first seeded with.
 */
using UnityEngine;

public class CombatStateManager : MonoBehaviour {
    public int currentLevel;
    public int totalLevels = 13;

        public string[] levels;
        public int[] difficulties;
        public string[] ships;
        public int[] initial_difficulties;

        string diffs;

    void Awake() {
        // Because the object is marked to survive first, a later copy that arrives with a reloaded
        // scene finds the earlier one and destroys itself, so accumulated state stays in the first
        // instance.
        DontDestroyOnLoad(transform.gameObject);
        if (FindObjectsOfType(GetType()).Length > 1)
            Destroy(gameObject);
    }
	// Use this for initialization
	void Start () {

        // These arrays are replaced by LoadState's results, so their sizes only matter until then.
        this.levels = new string[totalLevels];
        this.difficulties = new int[totalLevels];
        this.ships = new string[totalLevels];

        // These are the default difficulties, one per battle in order; for example, the fourth
        // battle starts at 2. initial_difficulties keeps them unchanged and is never overwritten
        // by saves.
        diffs = "1;1;1;2;3;3;3;3;3;3;3;3;3";
        initial_difficulties = DeserializeIntData(diffs);

        LoadState();
	}

    void LoadState() {
        // Defaults are written only when a key is missing, so saved progress is never reset here.
        if (PlayerPrefs.HasKey("combat_levels") == false) {
            PlayerPrefs.SetString("combat_levels", "Training;Neptune;Pirates;Alamak;Alamak ii;Pirates ii;Toran;Toran ii;Pirates iii;Throm;NGC;Augment;Chara");
        }
        if (PlayerPrefs.HasKey("combat_difficulties") == false) {
            PlayerPrefs.SetString("combat_difficulties", diffs);
        }
        if (PlayerPrefs.HasKey("combat_ship") == false) {
            PlayerPrefs.SetString("combat_ship", "crf;crf;pirate;aug;aug;pirate;crf;crf;pirate;pirate;ngc;aug;crf");
        }
        string serialized_levels = PlayerPrefs.GetString("combat_levels");
        string serialized_difficulties = PlayerPrefs.GetString("combat_difficulties");
        string serialized_ships = PlayerPrefs.GetString("combat_ship");
        this.levels = DeserializeStringData(serialized_levels);
        this.difficulties = DeserializeIntData(serialized_difficulties);
        this.ships = DeserializeStringData(serialized_ships);

        return;
    }

    /// <summary>
    /// Joins with ';' between elements: {"a","b","c"} becomes "a;b;c", and an empty array becomes
    /// an empty string.
    /// </summary>
    string SerializeStringData(string[] list) {
        string serialized = string.Empty;
        //Put ; after all but the last element
        for (int i = 0; i < list.Length; i++) {
            if (i == (list.Length - 1)) {
                //Last Element
                serialized += list[i];
            }
            else {
                serialized = serialized + list[i] + ";";
            }
        }
        return serialized;
    }

    string SerializeIntData(int[] list) {
        string serialized = string.Empty;
        //Put ; after all but the last element
        for (int i = 0; i < list.Length; i++) {
            if (i == (list.Length - 1)) {
                //Last Element
                serialized += list[i].ToString();
            }
            else {
                serialized = serialized + list[i].ToString() + ";";
            }
        }
        return serialized;
    }

    string[] DeserializeStringData(string serialized) {
        string[] deserialized = serialized.Split(';');
        return deserialized;
    }
    /// <summary>
    /// Any empty or non-numeric part, for example from an empty string, makes int.Parse throw a
    /// FormatException.
    /// </summary>
    int[] DeserializeIntData(string serialized) {
        string[] intdata = serialized.Split(';');
        int[] deserialized = new int[intdata.Length];
        for (int i = 0; i < intdata.Length; i++) {
            deserialized[i] = int.Parse(intdata[i]);
        }
        return deserialized;
    }

    /// <summary>
    /// The current arrays overwrite the stored strings; the counts must stay aligned with levels
    /// for the next load.
    /// </summary>
    public void SaveState() {
        string serialized_levels = SerializeStringData(this.levels);
        string serialized_difficulties = SerializeIntData(this.difficulties);

        PlayerPrefs.SetString("combat_levels", serialized_levels);
        PlayerPrefs.SetString("combat_difficulties", serialized_difficulties);

        return;
    }
}
