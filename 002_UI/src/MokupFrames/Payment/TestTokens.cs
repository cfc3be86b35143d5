/*
 * Holds a fixed test token string, named Visa, for payment tests.
 */
namespace MokupFrames.Payment
{
    public static class TestTokens
    {
        public static readonly string Visa = "tok_visa";
    }
}
