/*
 * Spawns the final stage's ranked characters into the scene and wires up their dialogue and music.
 * A FinalCharacterRanking supplies an ordered list of entries. SummonCharacter turns a 1-based
 * rank into an index, reads that entry's CharacterKey and looks it up in a dictionary built in
 * Start from the serialized character assets. It then places the character prefab at the rank's
 * unit anchor, spawns the asset's cutscene prefab at a fixed set of cutscene anchors for that
 * rank, and writes a dialogue name into the rank's DialogueTrigger; rank 1 also registers a music
 * track. Rankings must be calculated and Start must have run before any summon can succeed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds scene anchors assigned in the Inspector and grouped by fight phase. Every anchor is
/// optional: a missing unit anchor makes a summon return false, while a missing cutscene anchor or
/// dialogue trigger is skipped and nothing throws.
/// </summary>
public class FinalStageDirector : MonoBehaviour
{
    [Header("Data Sources")]
    [SerializeField] private FinalCharacterRanking characterRanking;
    /// <summary>
    /// Character assets, looked up by key at summon time. Order matters only when two assets share
    /// a key, and then the earlier one wins. Null slots and entries whose key is null or empty are
    /// ignored when the lookup is built.
    /// </summary>
    [SerializeField] private List<FinalStageCharacterScriptableObject> characterDataList = new List<FinalStageCharacterScriptableObject>();

    [Header("Before Fight")]
    [SerializeField] private GameObject unit1Position;
    /// <summary>
    /// In SpawnCutscenePrefabs this anchor is used only by rank 1.
    /// </summary>
    [SerializeField] private GameObject cutscene1Position;
    /// <summary>
    /// Receives rank 1's FirstPickDialogue. The five later triggers each receive LatterPickDialogue
    /// from one of ranks 2 to 6.
    /// </summary>
    [SerializeField] private DialogueTrigger dialogueTriggerPhase1;
    /// <summary>
    /// Only rank 1 touches the controller, by adding one track built from the asset's
    /// FirstPickMusic.
    /// </summary>
    [SerializeField] private BGMController bgmController;

    [Header("Phase 2")]
    [SerializeField] private GameObject unit2Position;
    [SerializeField] private GameObject unit3Position;
    /// <summary>
    /// In SpawnCutscenePrefabs, cutscene1PositionPhase2 goes to rank 1, cutscene2PositionPhase2 to
    /// rank 2 and cutscene3PositionPhase2 to rank 3.
    /// </summary>
    [SerializeField] private GameObject cutscene1PositionPhase2;
    [SerializeField] private GameObject cutscene2PositionPhase2;
    [SerializeField] private GameObject cutscene3PositionPhase2;
    [SerializeField] private DialogueTrigger dialogueTriggerPhase2Part1;
    [SerializeField] private DialogueTrigger dialogueTriggerPhase2Part2;

    [Header("Phase 3")]
    [SerializeField] private GameObject unit4Position;
    [SerializeField] private GameObject unit5Position;
    [SerializeField] private GameObject unit6Position;
    /// <summary>
    /// In SpawnCutscenePrefabs, the N-th Phase 3 cutscene anchor goes to rank N. Rank 1 therefore
    /// also appears here, not only in the Before Fight and Phase 2 anchors.
    /// </summary>
    [SerializeField] private GameObject cutscene1PositionPhase3;
    [SerializeField] private GameObject cutscene2PositionPhase3;
    [SerializeField] private GameObject cutscene3PositionPhase3;
    [SerializeField] private GameObject cutscene4PositionPhase3;
    [SerializeField] private GameObject cutscene5PositionPhase3;
    [SerializeField] private GameObject cutscene6PositionPhase3;
    [SerializeField] private DialogueTrigger dialogueTriggerPhase3Part1;
    [SerializeField] private DialogueTrigger dialogueTriggerPhase3Part2;
    [SerializeField] private DialogueTrigger dialogueTriggerPhase3Part3;

    [Header("Ending")]
    [SerializeField] private GameObject cutsceneEndPosition1;
    [SerializeField] private GameObject cutsceneEndPosition2;
    [SerializeField] private GameObject cutsceneEndPosition3;
    [SerializeField] private GameObject cutsceneEndPosition4;
    [SerializeField] private GameObject cutsceneEndPosition5;
    [SerializeField] private GameObject cutsceneEndPosition6;

    // Dictionary for quick lookup by key
    private Dictionary<string, FinalStageCharacterScriptableObject> characterDataDictionary = new Dictionary<string, FinalStageCharacterScriptableObject>();

    #region Public Properties
    /// <summary>
    /// SummonCharacter reads this reference on each call, so a ranking assigned at runtime takes
    /// effect on the next summon.
    /// </summary>
    public FinalCharacterRanking CharacterRanking { get => characterRanking; set => characterRanking = value; }
    /// <summary>
    /// The setter only swaps the list reference. The lookup dictionary is not rebuilt, so a list
    /// assigned after Start is not seen by summons until InitializeCharacterDataDictionary runs
    /// again.
    /// </summary>
    public List<FinalStageCharacterScriptableObject> CharacterDataList { get => characterDataList; set => characterDataList = value; }

    // Before Fight
    public GameObject Unit1Position { get => unit1Position; set => unit1Position = value; }
    public GameObject Cutscene1Position { get => cutscene1Position; set => cutscene1Position = value; }
    public DialogueTrigger DialogueTriggerPhase1 { get => dialogueTriggerPhase1; set => dialogueTriggerPhase1 = value; }
    public BGMController BGMController { get => bgmController; set => bgmController = value; }

    // Phase 2
    public GameObject Unit2Position { get => unit2Position; set => unit2Position = value; }
    public GameObject Unit3Position { get => unit3Position; set => unit3Position = value; }
    public GameObject Cutscene1PositionPhase2 { get => cutscene1PositionPhase2; set => cutscene1PositionPhase2 = value; }
    public GameObject Cutscene2PositionPhase2 { get => cutscene2PositionPhase2; set => cutscene2PositionPhase2 = value; }
    public GameObject Cutscene3PositionPhase2 { get => cutscene3PositionPhase2; set => cutscene3PositionPhase2 = value; }
    public DialogueTrigger DialogueTriggerPhase2Part1 { get => dialogueTriggerPhase2Part1; set => dialogueTriggerPhase2Part1 = value; }
    public DialogueTrigger DialogueTriggerPhase2Part2 { get => dialogueTriggerPhase2Part2; set => dialogueTriggerPhase2Part2 = value; }

    // Phase 3
    public GameObject Unit4Position { get => unit4Position; set => unit4Position = value; }
    public GameObject Unit5Position { get => unit5Position; set => unit5Position = value; }
    public GameObject Unit6Position { get => unit6Position; set => unit6Position = value; }
    public GameObject Cutscene1PositionPhase3 { get => cutscene1PositionPhase3; set => cutscene1PositionPhase3 = value; }
    public GameObject Cutscene2PositionPhase3 { get => cutscene2PositionPhase3; set => cutscene2PositionPhase3 = value; }
    public GameObject Cutscene3PositionPhase3 { get => cutscene3PositionPhase3; set => cutscene3PositionPhase3 = value; }
    public GameObject Cutscene4PositionPhase3 { get => cutscene4PositionPhase3; set => cutscene4PositionPhase3 = value; }
    public GameObject Cutscene5PositionPhase3 { get => cutscene5PositionPhase3; set => cutscene5PositionPhase3 = value; }
    public GameObject Cutscene6PositionPhase3 { get => cutscene6PositionPhase3; set => cutscene6PositionPhase3 = value; }
    public DialogueTrigger DialogueTriggerPhase3Part1 { get => dialogueTriggerPhase3Part1; set => dialogueTriggerPhase3Part1 = value; }
    public DialogueTrigger DialogueTriggerPhase3Part2 { get => dialogueTriggerPhase3Part2; set => dialogueTriggerPhase3Part2 = value; }
    public DialogueTrigger DialogueTriggerPhase3Part3 { get => dialogueTriggerPhase3Part3; set => dialogueTriggerPhase3Part3 = value; }

    // Ending
    public GameObject CutsceneEndPosition1 { get => cutsceneEndPosition1; set => cutsceneEndPosition1 = value; }
    public GameObject CutsceneEndPosition2 { get => cutsceneEndPosition2; set => cutsceneEndPosition2 = value; }
    public GameObject CutsceneEndPosition3 { get => cutsceneEndPosition3; set => cutsceneEndPosition3 = value; }
    public GameObject CutsceneEndPosition4 { get => cutsceneEndPosition4; set => cutsceneEndPosition4 = value; }
    public GameObject CutsceneEndPosition5 { get => cutsceneEndPosition5; set => cutsceneEndPosition5 = value; }
    public GameObject CutsceneEndPosition6 { get => cutsceneEndPosition6; set => cutsceneEndPosition6 = value; }
    #endregion

    /// <summary>
    /// The lookup is built in Start. A SummonCharacter call made from any component's Awake or
    /// OnEnable at scene load therefore finds an empty dictionary and fails with a missing-data
    /// warning.
    /// </summary>
    private void Start()
    {
        InitializeCharacterDataDictionary();
    }

    /// <summary>
    /// Clears the dictionary first, so a second call replaces stale entries instead of merging with
    /// them. Example: keys A, B, A in the list give a dictionary holding the first A asset and B,
    /// and log one warning.
    /// </summary>
    private void InitializeCharacterDataDictionary()
    {
        characterDataDictionary.Clear();
        foreach (var character in characterDataList)
        {
            // Null slots and null or empty keys are dropped without any warning.
            if (character != null && !string.IsNullOrEmpty(character.Key))
            {
                // The first asset with a given key is kept. Later duplicates are logged and
                // discarded.
                if (characterDataDictionary.ContainsKey(character.Key))
                {
                    Debug.LogWarning($"[FinalStageDirector] Duplicate key found: {character.Key}. Using the first occurrence.");
                }
                else
                {
                    characterDataDictionary[character.Key] = character;
                }
            }
        }
    }

    #region Summoning Methods

    /// <summary>
    /// Same as SummonCharacter, but it returns void and drops the success flag, for callers that
    /// only need the side effects.
    /// </summary>
    public void SummonCharacterByRank(int rankNumber)
    {
        SummonCharacter(rankNumber);
    }

    /// <summary>
    /// Parameterless shortcuts, one per rank. Each passes its constant rank on and discards the
    /// result.
    /// </summary>
    public void SummonRank1() => SummonCharacter(1);
    public void SummonRank2() => SummonCharacter(2);
    public void SummonRank3() => SummonCharacter(3);
    public void SummonRank4() => SummonCharacter(4);
    public void SummonRank5() => SummonCharacter(5);
    public void SummonRank6() => SummonCharacter(6);

    /// <summary>
    /// Spawns the character at rankNumber (1 to 6) and prepares its cutscenes and dialogue,
    /// returning false at the first failed check. The checks run in this order: rank range, ranking
    /// assigned, rankings calculated, non-empty list, rank within list size, asset found, unit
    /// anchor assigned, character prefab set. Nothing is instantiated until all of them pass, so a
    /// false result leaves the scene unchanged. Each successful call creates new objects, so
    /// summoning the same rank twice produces duplicates.
    /// </summary>
    public bool SummonCharacter(int rankNumber)
    {
        // The upper bound of 6 matches the six unit anchors and the six switch cases in the
        // helpers. A seventh ranked entry can never be summoned.
        if (rankNumber < 1 || rankNumber > 6)
        {
            Debug.LogWarning($"[FinalStageDirector] Invalid rank number: {rankNumber}. Must be between 1 and 6.");
            return false;
        }

        // A missing ranking reference is logged as an error, while every other failed check only
        // logs a warning.
        if (characterRanking == null)
        {
            Debug.LogError("[FinalStageDirector] CharacterRanking is not assigned!");
            return false;
        }

        // Check if rankings have been calculated
        if (!characterRanking.RankingsCalculated)
        {
            // The flag is checked first; RankedCharacters is not read until it is set.
            Debug.LogWarning("[FinalStageDirector] Rankings have not been calculated yet. Cannot summon character.");
            return false;
        }

        // Get the ranked character list
        List<FinalCharacterRanking.CharacterRankingEntry> rankedCharacters = characterRanking.RankedCharacters;
        // A null list and an empty list are rejected together, before the index is computed.
        if (rankedCharacters == null || rankedCharacters.Count == 0)
        {
            Debug.LogWarning("[FinalStageDirector] No ranked characters found. Make sure FinalCharacterRanking has calculated rankings.");
            return false;
        }

        // Rank is 1-based, convert to 0-based index
        int index = rankNumber - 1;
        // The list may hold fewer than six entries. Example: with four ranked characters, rank 5
        // gives index 4, which is not below Count 4, so the call fails here instead of throwing.
        if (index >= rankedCharacters.Count)
        {
            Debug.LogWarning($"[FinalStageDirector] Rank {rankNumber} does not exist. Only {rankedCharacters.Count} characters are ranked.");
            return false;
        }

        // The entry's CharacterKey must match an asset Key exactly, because the dictionary uses
        // the default case-sensitive string comparison.
        var rankedEntry = rankedCharacters[index];
        
        // Get the character data for this ranked character
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        // GetCharacterData has already warned about the missing key, so a miss is logged twice:
        // once with the key and once with the rank.
        if (characterData == null)
        {
            Debug.LogWarning($"[FinalStageDirector] No character data found for rank {rankNumber} (key: {rankedEntry.CharacterKey})");
            return false;
        }

        // Get the appropriate position for this rank
        GameObject unitPosition = new GameObject[] { unit1Position, unit2Position, unit3Position, unit4Position, unit5Position, unit6Position }[index];
        // The anchor array is rebuilt from the six unit fields on every call and indexed by the
        // 0-based rank. For example, rank 2 gives index 1, which selects unit2Position.
        if (unitPosition == null)
        {
            Debug.LogWarning($"[FinalStageDirector] Unit{rankNumber} Position is not assigned!");
            return false;
        }

        // Instantiate the character model at the appropriate position
        if (characterData.CharacterPrefab != null)
        {
            // The character model is placed first. If its prefab is missing, the call returns
            // false before any cutscene or dialogue work is done.
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unitPosition.transform);
            Debug.Log($"[FinalStageDirector] Summoned Rank {rankNumber} character ({rankedEntry.CharacterKey}) at Unit{rankNumber} Position");
        }
        else
        {
            Debug.LogWarning($"[FinalStageDirector] Character prefab is null for rank {rankNumber} (key: {rankedEntry.CharacterKey})");
            return false;
        }

        // Spawn all CutscenePrefabs for this rank
        SpawnCutscenePrefabs(rankNumber, characterData);

        // Assign the appropriate dialogue labels
        AssignDialogueLabels(rankNumber, characterData);

        // Reached even when the cutscene prefab is null, because SpawnCutscenePrefabs only warns.
        // Dialogue labels are still assigned in that case, so true does not mean every cutscene
        // spawned.
        return true;
    }

    /// <summary>
    /// Places copies of the asset's single CutscenePrefab at each cutscene anchor tied to the rank.
    /// Rank 1 gets four copies, ranks 2 and 3 get three, and ranks 4 to 6 get two, or fewer when
    /// anchors are unassigned. Unassigned anchors are skipped without a warning. There is no
    /// default case because SummonCharacter has already limited rankNumber to 1 through 6.
    /// </summary>
    private void SpawnCutscenePrefabs(int rankNumber, FinalStageCharacterScriptableObject characterData)
    {
        // A missing cutscene prefab stops only this step; the summon still reports success.
        if (characterData.CutscenePrefab == null)
        {
            Debug.LogWarning($"[FinalStageDirector] Cutscene prefab is null for rank {rankNumber} (key: {characterData.Key})");
            return;
        }

        // Define which cutscene positions each rank should spawn at
        switch (rankNumber)
        {
            case 1:
                // Rank 1: FirstPick Facial, FirstArrival Facial, PaymentReward, Credits
                if (cutscene1Position != null) // FirstPick Facial
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1Position.transform);
                if (cutscene1PositionPhase2 != null) // FirstArrival Facial
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1PositionPhase2.transform);
                if (cutscene1PositionPhase3 != null) // PaymentReward
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1PositionPhase3.transform);
                if (cutsceneEndPosition1 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition1.transform);
                break;

            case 2:
                // Rank 2: LatterArrival Facial (unit2), PaymentReward, Credits
                if (cutscene2PositionPhase2 != null) // LatterArrival Facial (unit2)
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene2PositionPhase2.transform);
                if (cutscene2PositionPhase3 != null) // PaymentReward
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene2PositionPhase3.transform);
                if (cutsceneEndPosition2 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition2.transform);
                break;

            case 3:
                // Rank 3: LatterArrival Facial (unit3), PaymentReward, Credits
                if (cutscene3PositionPhase2 != null) // LatterArrival Facial (unit3)
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene3PositionPhase2.transform);
                if (cutscene3PositionPhase3 != null) // PaymentReward
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene3PositionPhase3.transform);
                if (cutsceneEndPosition3 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition3.transform);
                break;

            // Rank 4 uses the fourth Phase 3 anchor because Phase 3 anchors 1 to 3 already belong
            // to ranks 1 to 3.
            case 4:
                // Rank 4: LatterArrival Facial (unit4), Credits
                if (cutscene4PositionPhase3 != null) // LatterArrival Facial (unit4)
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene4PositionPhase3.transform);
                if (cutsceneEndPosition4 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition4.transform);
                break;

            case 5:
                // Rank 5: LatterArrival Facial (unit5), Credits
                if (cutscene5PositionPhase3 != null) // LatterArrival Facial (unit5)
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene5PositionPhase3.transform);
                if (cutsceneEndPosition5 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition5.transform);
                break;

            case 6:
                // Rank 6: LatterArrival Facial (unit6), Credits
                if (cutscene6PositionPhase3 != null) // LatterArrival Facial (unit6)
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene6PositionPhase3.transform);
                if (cutsceneEndPosition6 != null) // Credits
                    InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition6.transform);
                break;
        }

        // This is logged even when every anchor for the rank was unassigned and nothing was
        // spawned.
        Debug.Log($"[FinalStageDirector] Spawned cutscene prefabs for Rank {rankNumber} character ({characterData.Key})");
    }

    /// <summary>
    /// Writes the rank's dialogue name into the Label of that rank's trigger. Rank 1 uses
    /// FirstPickDialogue and ranks 2 to 6 use LatterPickDialogue. The value is copied as is,
    /// including null or empty, and an unassigned trigger is skipped without a warning.
    /// </summary>
    private void AssignDialogueLabels(int rankNumber, FinalStageCharacterScriptableObject characterData)
    {
        switch (rankNumber)
        {
            case 1:
                // Rank 1: FirstPickDialogue -> Phase1 trigger
                if (dialogueTriggerPhase1 != null)
                {
                    dialogueTriggerPhase1.Label = characterData.FirstPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned FirstPickDialogue label '{characterData.FirstPickDialogue}' to DialogueTriggerPhase1");
                }
                
                // Also assign the FirstPick BGM track
                AssignBGMToController(characterData);
                break;

            // Ranks 2 to 6 only set a trigger label and add no music.
            case 2:
                // Rank 2: LatterPickDialogue -> Phase2 Part1 trigger
                if (dialogueTriggerPhase2Part1 != null)
                {
                    dialogueTriggerPhase2Part1.Label = characterData.LatterPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned LatterPickDialogue label '{characterData.LatterPickDialogue}' to DialogueTriggerPhase2Part1");
                }
                break;

            case 3:
                // Rank 3: LatterPickDialogue -> Phase2 Part2 trigger
                if (dialogueTriggerPhase2Part2 != null)
                {
                    dialogueTriggerPhase2Part2.Label = characterData.LatterPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned LatterPickDialogue label '{characterData.LatterPickDialogue}' to DialogueTriggerPhase2Part2");
                }
                break;

            case 4:
                // Rank 4: LatterPickDialogue -> Phase3 Part1 trigger
                if (dialogueTriggerPhase3Part1 != null)
                {
                    dialogueTriggerPhase3Part1.Label = characterData.LatterPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned LatterPickDialogue label '{characterData.LatterPickDialogue}' to DialogueTriggerPhase3Part1");
                }
                break;

            case 5:
                // Rank 5: LatterPickDialogue -> Phase3 Part2 trigger
                if (dialogueTriggerPhase3Part2 != null)
                {
                    dialogueTriggerPhase3Part2.Label = characterData.LatterPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned LatterPickDialogue label '{characterData.LatterPickDialogue}' to DialogueTriggerPhase3Part2");
                }
                break;

            case 6:
                // Rank 6: LatterPickDialogue -> Phase3 Part3 trigger
                if (dialogueTriggerPhase3Part3 != null)
                {
                    dialogueTriggerPhase3Part3.Label = characterData.LatterPickDialogue;
                    Debug.Log($"[FinalStageDirector] Assigned LatterPickDialogue label '{characterData.LatterPickDialogue}' to DialogueTriggerPhase3Part3");
                }
                break;
        }
    }

    /// <summary>
    /// Registers rank 1's FirstPickMusic on the controller under the name FirstArrival, passing the
    /// asset's loop markers and false as the last argument. It does not start playback. A missing
    /// controller or a missing clip logs a warning and adds nothing.
    /// </summary>
    private void AssignBGMToController(FinalStageCharacterScriptableObject characterData)
    {
        if (bgmController == null)
        {
            Debug.LogWarning("[FinalStageDirector] BGMController is not assigned! Cannot assign BGM track.");
            return;
        }

        if (characterData.FirstPickMusic == null)
        {
            Debug.LogWarning($"[FinalStageDirector] FirstPickMusic is null for character (key: {characterData.Key}). Cannot assign BGM track.");
            return;
        }

        // Add the FirstPick BGM track to the controller
        bgmController.AddBGMTrack("FirstArrival", characterData.FirstPickMusic, characterData.MusicLoopBegin, characterData.MusicLoopEnd, false);
        
        // The track name here differs from the FirstPick name used in
        // AssignCharacterToBeforeFight, so code that plays this track must ask for FirstArrival.
        Debug.Log($"[FinalStageDirector] Added BGM track 'FirstArrival' with loop start '{characterData.MusicLoopBegin}' and loop end '{characterData.MusicLoopEnd}'");
    }

    /// <summary>
    /// Returns the asset registered for the key when the dictionary was built, or null with a
    /// warning. TryGetValue throws ArgumentNullException on a null key, so callers must pass a
    /// non-null key.
    /// </summary>
    private FinalStageCharacterScriptableObject GetCharacterData(string key)
    {
        if (characterDataDictionary.TryGetValue(key, out FinalStageCharacterScriptableObject data))
        {
            return data;
        }

        Debug.LogWarning($"[FinalStageDirector] No character data found for key: {key}");
        return null;
    }

    /// <summary>
    /// Sets up rank 1 from a ranking entry instead of a rank number. It spawns the model at
    /// unit1Position and the cutscene prefab at cutscene1Position and cutsceneEndPosition1, and
    /// writes FirstPickDialogue to the trigger's ScriptName rather than its Label. Each step is
    /// skipped silently when its anchor, prefab or target is missing.
    /// </summary>
    private void AssignCharacterToBeforeFight(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        // An unknown key returns before anything spawns; GetCharacterData has already warned.
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 1 character ({rankedEntry.CharacterKey}) to Before Fight phase");

        // Instantiate Character model at Unit1Position
        if (unit1Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit1Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene1Position (Introduction cutscene)
        if (cutscene1Position != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1Position.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition1 (End cutscene)
        if (cutsceneEndPosition1 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition1.transform);
        }

        // Assign FirstPickDialogue to the first dialogue trigger
        if (dialogueTriggerPhase1 != null)
        {
            dialogueTriggerPhase1.ScriptName = characterData.FirstPickDialogue;
        }

        // Assign FirstPickMusic to BGMController and play it
        if (bgmController != null && characterData.FirstPickMusic != null)
        {
            // Unlike AssignBGMToController, this uses the name FirstPick and starts playback right
            // after adding the track. PlayBGM must receive the same name that AddBGMTrack
            // registered.
            bgmController.AddBGMTrack("FirstPick", characterData.FirstPickMusic, characterData.MusicLoopBegin, characterData.MusicLoopEnd, false);
            bgmController.PlayBGM("FirstPick");
        }
    }
    
    /// <summary>
    /// Sets up rank 2 from a ranking entry: the model goes to unit2Position, the cutscene prefab to
    /// cutscene1PositionPhase2 and cutsceneEndPosition2, and LatterPickDialogue to the Phase 2 Part
    /// 1 trigger's ScriptName. In SpawnCutscenePrefabs, by contrast, cutscene1PositionPhase2
    /// belongs to rank 1.
    /// </summary>
    private void AssignCharacterToPhase2Part1(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 2 character ({rankedEntry.CharacterKey}) to Phase 2 Part 1");

        // Instantiate Character model at Unit2Position
        if (unit2Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit2Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene1PositionPhase2 (Phase 2 Part 1 cutscene)
        if (cutscene1PositionPhase2 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1PositionPhase2.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition2 (End cutscene)
        if (cutsceneEndPosition2 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition2.transform);
        }

        // Assign LatterPickDialogue to the first dialogue trigger
        if (dialogueTriggerPhase2Part1 != null)
        {
            dialogueTriggerPhase2Part1.ScriptName = characterData.LatterPickDialogue;
        }
    }

    /// <summary>
    /// Sets up rank 3 from a ranking entry. It spawns the cutscene prefab at both
    /// cutscene2PositionPhase2 and cutscene3PositionPhase2 and at cutsceneEndPosition3, then writes
    /// LatterPickDialogue to the Phase 2 Part 2 trigger's ScriptName.
    /// </summary>
    private void AssignCharacterToPhase2Part2(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 3 character ({rankedEntry.CharacterKey}) to Phase 2 Part 2");

        // Instantiate Character model at Unit3Position
        if (unit3Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit3Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene2PositionPhase2 (Phase 2 Part 1 cutscene for 3rd character)
        if (cutscene2PositionPhase2 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene2PositionPhase2.transform);
        }

        // Instantiate cutscene prefab at Cutscene3PositionPhase2 (Phase 2 Part 2 cutscene)
        if (cutscene3PositionPhase2 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene3PositionPhase2.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition3 (End cutscene)
        if (cutsceneEndPosition3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition3.transform);
        }

        // Assign LatterPickDialogue to the second dialogue trigger
        if (dialogueTriggerPhase2Part2 != null)
        {
            dialogueTriggerPhase2Part2.ScriptName = characterData.LatterPickDialogue;
        }
    }

    /// <summary>
    /// Sets up rank 4 from a ranking entry, using unit4Position, cutscene1PositionPhase3,
    /// cutsceneEndPosition4 and the Phase 3 Part 1 trigger's ScriptName.
    /// </summary>
    private void AssignCharacterToPhase3Part1(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 4 character ({rankedEntry.CharacterKey}) to Phase 3 Part 1");

        // Instantiate Character model at Unit4Position
        if (unit4Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit4Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene1PositionPhase3 (Phase 3 Part 1 cutscene)
        if (cutscene1PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene1PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition4 (End cutscene)
        if (cutsceneEndPosition4 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition4.transform);
        }

        // Assign LatterPickDialogue to the first dialogue trigger (Phase3Part1)
        if (dialogueTriggerPhase3Part1 != null)
        {
            dialogueTriggerPhase3Part1.ScriptName = characterData.LatterPickDialogue;
        }
    }

    /// <summary>
    /// Sets up rank 5 from a ranking entry. It spawns the cutscene prefab at
    /// cutscene2PositionPhase3, cutscene3PositionPhase3 and cutsceneEndPosition5, then fills the
    /// Phase 3 Part 2 trigger's ScriptName.
    /// </summary>
    private void AssignCharacterToPhase3Part2(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 5 character ({rankedEntry.CharacterKey}) to Phase 3 Part 2");

        // Instantiate Character model at Unit5Position
        if (unit5Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit5Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene2PositionPhase3 (Phase 3 Part 2 cutscene)
        if (cutscene2PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene2PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at Cutscene3PositionPhase3 (Phase 3 Part 3 cutscene)
        if (cutscene3PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene3PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition5 (End cutscene)
        if (cutsceneEndPosition5 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition5.transform);
        }

        // Assign LatterPickDialogue to the second dialogue trigger (Phase3Part2)
        if (dialogueTriggerPhase3Part2 != null)
        {
            dialogueTriggerPhase3Part2.ScriptName = characterData.LatterPickDialogue;
        }
    }

    /// <summary>
    /// Sets up rank 6 from a ranking entry. It spawns the cutscene prefab four times, at Phase 3
    /// anchors 4, 5 and 6 and at cutsceneEndPosition6, then fills the Phase 3 Part 3 trigger's
    /// ScriptName.
    /// </summary>
    private void AssignCharacterToPhase3Part3(FinalCharacterRanking.CharacterRankingEntry rankedEntry)
    {
        FinalStageCharacterScriptableObject characterData = GetCharacterData(rankedEntry.CharacterKey);
        if (characterData == null) return;

        Debug.Log($"[FinalStageDirector] Assigning Rank 6 character ({rankedEntry.CharacterKey}) to Phase 3 Part 3");

        // Instantiate Character model at Unit6Position
        if (unit6Position != null && characterData.CharacterPrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CharacterPrefab, unit6Position.transform);
        }

        // Instantiate cutscene prefab at Cutscene4PositionPhase3 (Phase 3 Part 1 cutscene for 6th character)
        if (cutscene4PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene4PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at Cutscene5PositionPhase3 (Phase 3 Part 2 cutscene)
        if (cutscene5PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene5PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at Cutscene6PositionPhase3 (Phase 3 Part 3 cutscene)
        if (cutscene6PositionPhase3 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutscene6PositionPhase3.transform);
        }

        // Instantiate cutscene prefab at CutsceneEndPosition6 (End cutscene)
        if (cutsceneEndPosition6 != null && characterData.CutscenePrefab != null)
        {
            InstantiateCharacterAtPosition(characterData.CutscenePrefab, cutsceneEndPosition6.transform);
        }

        // Assign LatterPickDialogue to the third dialogue trigger (Phase3Part3)
        if (dialogueTriggerPhase3Part3 != null)
        {
            dialogueTriggerPhase3Part3.ScriptName = characterData.LatterPickDialogue;
        }
    }

    #endregion
    
    /// <summary>
    /// Clones the prefab at the anchor's world position and parents the clone to the anchor. A null
    /// prefab or anchor logs a warning and returns; every caller in this class checks both before
    /// calling.
    /// </summary>
    private void InstantiateCharacterAtPosition(GameObject prefab, Transform position)
    {
        if (prefab == null || position == null)
        {
            Debug.LogWarning($"[FinalStageDirector] Cannot instantiate character: prefab or position is null");
            return;
        }

        // Keep the prefab's X and Y rotation, set Z to 0
        Vector3 prefabRotation = prefab.transform.rotation.eulerAngles;
        // The rotation comes from the prefab's root, not from the anchor, so turning an anchor
        // does not turn the objects spawned there. Example: if the prefab's rotation reads back as
        // (10, 270, 15), the clone spawns at (10, 270, 0), so only the Z angle is cleared.
        Quaternion rotation = Quaternion.Euler(prefabRotation.x, prefabRotation.y, 0f);

        GameObject instantiatedCharacter = Instantiate(prefab, position.position, rotation);
        // SetParent keeps the clone's world position and rotation, so it stays where it was placed
        // and afterwards moves with the anchor. Destroying the anchor also destroys the clone.
        instantiatedCharacter.transform.SetParent(position);
        
        Debug.Log($"[FinalStageDirector] Instantiated {prefab.name} at {position.name}");
    }
}
