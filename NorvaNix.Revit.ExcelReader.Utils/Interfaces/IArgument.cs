namespace NorvaNix.Revit.ExcelReader.Utils.Interfaces
{
    public interface IArgument<T>
    {
        T Value { get; }
    }
}
