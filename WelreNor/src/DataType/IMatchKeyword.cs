/*
 * Keyword test contract: one overload takes a single keyword, another an array.
 */
namespace WelreNor.DataType
{
    public interface IMatchKeyword
    {
        bool MatchKeyword(string keyword);
        bool MatchKeyword(string[] keywords);
    }
}
