namespace galbero.Helpers
{
    /// <summary>
    /// The Cosmos DB account that the document managers open with DocumentClient.
    /// </summary>
    public static class APIKeys
    {
        public static string CosmosEndpointUrl = "https://localhost:8081/";
        public static string CosmosAuthKey = "C2y6yDjf5/R+ob0N8A7Cgv30VRDJIWEHLM+4QDU5DE2nQ9nDuVTqobD4b8mGGyPMbIZnqyMsEcaGQy67XIw/Jw==";
    }
}
