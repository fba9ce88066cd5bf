/*
 * Provides a fixed set of dog trivia sentences and picks one at random. Each fact is a named
 * constant, and triviaArray gathers all twenty-one of them in order; GetTrivia draws only from the
 * array, so a new constant is never shown unless it is also added there.
 */
using UnityEngine;

public static class TriviaStrings 
{
    /// <summary>
    /// Numbered from 00 so the names follow the same order in which triviaArray lists them.
    /// </summary>
    public const string trivia00 = "There are about 340 dog breed recognized internationally";
    public const string trivia01 = "Dogs release sweat through the pads of their feet";
    public const string trivia02 = "A dog’s nose print is unique, and similar to human fingerprints";
    public const string trivia03 = "The Beagle and the Border Collie are the dogs that bark the most";
    public const string trivia04 = "The very first animal to go into space was a dog";
    public const string trivia05 = "18 different muscles are used by dogs to move their ears";
    public const string trivia06 = "Dogs can recognize more than 150 words";
    public const string trivia07 = "Dalmatians are completely white at birth";
    public const string trivia08 = "A group of pugs is called a grumble";
    public const string trivia09 = "There are an estimated 400 million dogs in the world";
    public const string trivia10 = "Superman’s dog was named Krypto";
    public const string trivia11 = "A typical dog has 42 adult, permanent teeth";
    public const string trivia12 = "Like people, dogs are either left or right-pawed";
    public const string trivia13 = "It’s a myth that dogs are colorblind";
    public const string trivia14 = "Three dogs survived the sinking of the Titanic";
    public const string trivia15 = "Dogs have three eyelids";
    public const string trivia16 = "Dogs pant to cool themselves off";
    public const string trivia17 = "Dogs can smell feelings";
    public const string trivia18 = "The Labrador Retriever is the most popular dog";
    public const string trivia19 = "The smallest dog breed is the Chihuahua";
    public const string trivia20 = "Dogs dream more often than humans do";

    /// <summary>
    /// A static, writable array: its elements can be replaced at runtime while the constants above
    /// stay fixed, and its order sets which fact each index returns.
    /// </summary>
    public static string[] triviaArray =
    {
        trivia00,
        trivia01,
        trivia02,
        trivia03,
        trivia04,
        trivia05,
        trivia06,
        trivia07,
        trivia08,
        trivia09,
        trivia10,
        trivia11,
        trivia12,
        trivia13,
        trivia14,
        trivia15,
        trivia16,
        trivia17,
        trivia18,
        trivia19,
        trivia20,
    };
    
    /// <summary>
    /// Gets a random trivia fact.
    /// </summary>
    public static string GetTrivia()
    {
        // Unity's int Range excludes the upper bound, so with 21 entries the index runs from 0 to
        // 20.
        var index = Random.Range(0, triviaArray.Length);
        // Random here resolves to UnityEngine.Random, the only imported namespace declaring it. An
        // empty array would make this indexing throw, since the range then yields 0.
        return triviaArray[index];
    }
}
