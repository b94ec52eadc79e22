/*
 * Holds a Key string, empty by default, and a nullable Estado.
 */
using MongoDB.Bson;

public class KeyDocument
{
    public string Key { get; set; } = "";
    public string? Estado { get; set; }
}
