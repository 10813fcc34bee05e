namespace NorvaNix.Revit.SmartBrowser.ModifyManager.RearrangeParameters.ViewModels
{
    /// <summary>
    /// A family parameter in the rearrange-parameters list.
    /// </summary>
    public class MyFamilyParameter
    {
        public MyFamilyParameter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsSelected { get; set; }
    }
}
