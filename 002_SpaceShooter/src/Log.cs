/*
 * Exposes a static Write method that takes a message string.
 */
using MongoDB.Bson;
using MongoDB.Driver;

public static class Log
{
    public static void Write(string message)
    {
    }
}
