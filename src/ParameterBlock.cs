/*
 * Holds eleven public integer settings and a method that overwrites most of them with one value.
 */
namespace ImageEditor
{
    public class ParameterBlock
    {
        public int Key = 0;
        public int Limit = 0;
        public int Mode = 0;
        public int Offset = 0;
        public int Scale = 1;
        public int Phase = 0;
        public int Rate = 0;
        public int Total = 0;
        public int Weight = 0;
        public int Gain = 1;
        public int Bias = 0;
        /// <summary>
        /// Sets nine fields but leaves Gain and Bias unchanged, so AssignAll(0) on a new block
        /// still leaves Gain at 1.
        /// </summary>
        public void AssignAll(int value)
        {
            Weight = value;
            Total = value;
            Rate = value;
            Phase = value;
            Scale = value;
            Offset = value;
            Mode = value;
            Limit = value;
            Key = value;
        }
    }
}
