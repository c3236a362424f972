// Stand-in for the game's server (filled by the server issue).
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
