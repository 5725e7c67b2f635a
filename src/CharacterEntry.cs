/// <summary>
/// Equality and hashing use only characterId, so entries with the same ID but different names count
/// as equal keys in hash-based collections.
/// </summary>
public class CharacterEntry
{
    public int characterId;
    public string characterName;

    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType())
            return false;

        CharacterEntry other = (CharacterEntry)obj;
        return characterId == other.characterId;
    }

    public override int GetHashCode()
    {
        return characterId.GetHashCode();
    }
}
