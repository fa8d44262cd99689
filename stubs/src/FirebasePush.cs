// Stand-in for the Firebase Cloud Messaging server (not reachable here): each push message is
// written as one JSON file to the outbox folder instead of being sent to the user's devices.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace DALTATO.Firebase
{
    public static class FirebasePush
    {
        /// <summary>The outbox, beside the program when relative.</summary>
        public static string Outbox { get; set; } = "Push";

        public static void Send(int userId, string title, IDictionary<string, string> data)
        {
            var folder = Path.GetFullPath(Outbox, AppContext.BaseDirectory);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, Guid.NewGuid().ToString("N") + ".json"), JsonSerializer.Serialize(new { userId, title, data }));
        }
    }
}
