namespace Start { internal static class Program { static void Main() { } } }
