using UnityEngine;
using TMPro;
using System.IO;
using System.Text;

public class ExportCharacterList : MonoBehaviour
{
    public string exportPath = "Assets/CharacterList.txt";
    public TMP_FontAsset sourceFontAsset;

    void Start()
    {
        if (sourceFontAsset == null)
        {
            Debug.LogError("Source font asset is not assigned.");
            return;
        }

        // Use a StringBuilder to build the string representation of characters
        StringBuilder characterListBuilder = new StringBuilder();
        foreach (TMP_Character c in sourceFontAsset.characterTable)
        {
            // ConvertFromUtf32 turns code points above U+FFFF into a surrogate pair, so one glyph
            // can become two chars.
            string character = char.ConvertFromUtf32((int)c.unicode);
            characterListBuilder.Append(character);
        }

        // Write the character list to the file
        File.WriteAllText(exportPath, characterListBuilder.ToString());
        Debug.Log("Character list exported to: " + exportPath);
    }
}
