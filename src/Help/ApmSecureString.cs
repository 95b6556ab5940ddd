/*
 * Holds a string given at construction and returns it as-is from ToString.
 */
namespace Help
{
    public class ApmSecureString
    {
        private readonly string _value;

        public ApmSecureString(string value, bool safe)
        {
            _value = value;
        }

        public override string ToString()
        {
            return _value;
        }
    }
}
