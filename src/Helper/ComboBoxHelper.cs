namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Item of a combo box bound with ValueMember "Value" and DisplayMember "Description".
    /// </summary>
    public class ComboBoxHelper
    {
        public ComboBoxHelper(string value, string description)
        {
            Value = value;
            Description = description;
        }

        public string Value { get; }
        public string Description { get; }

        public override string ToString() => Description;
    }
}
