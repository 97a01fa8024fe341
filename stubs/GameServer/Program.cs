namespace GameServer { internal static class Program { static void Main() { } } }
