/*
 * Contract for validators that record their results in a ValidatorArgs supplied by the caller.
 */
namespace Galrovik.Validation
{
    public interface IValidator
    {
        void Validate(ValidatorArgs args);
    }
}
