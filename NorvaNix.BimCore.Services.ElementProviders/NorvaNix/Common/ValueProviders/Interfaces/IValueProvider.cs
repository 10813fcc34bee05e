namespace NorvaNix.Common.ValueProviders.Interfaces
{
	/// <summary>
	/// Provides a value computed from an input.
	/// </summary>
	public interface IValueProvider<TIn, TOut>
	{
		TOut Provide(TIn input);
	}
}
