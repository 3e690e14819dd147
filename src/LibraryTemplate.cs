public class LibraryTemplate
{
    public string Headline;
    public int IndexNumber;
    public string EntryType;
    public string FirstLine;
    public string SecondLine;
    public string ThirdLine;
    public string SpriteName;
}
