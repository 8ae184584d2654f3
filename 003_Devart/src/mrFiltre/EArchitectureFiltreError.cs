using System;

namespace mrFiltre
{
    /// <summary>
    /// Raised when a move in a filter tree would break it (a filter without its group, no
    /// neighbour to move into, a neighbour that is not a group).
    /// </summary>
    public class EArchitectureFiltreError : Exception
    {
        public EArchitectureFiltreError(string message) : base(message)
        {
        }
    }
}
