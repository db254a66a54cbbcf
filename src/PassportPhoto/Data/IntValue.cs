namespace PassportPhoto.Data
{
    public class IntValue
    {
        public int Value;

        public IntValue(int value)
        {
            this.Value = value;
        }
    }
}
