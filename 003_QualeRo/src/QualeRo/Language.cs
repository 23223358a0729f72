/*
 * Names the four language choices, English, Russian, Chinese and Piglatin.
 */
namespace QualeRo
{
    internal enum Language
    {
        English,
        Russian,
        Chinese,
        Piglatin
    }
}
