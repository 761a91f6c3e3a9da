using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// The project's own hero; counts the enemies following it.
    /// </summary>
    public class ThirdPersonCharacter : MonoBehaviour
    {
        public int FollowingEnemies;

        public void ChangeFollowingEnemies(int _Change)
        {
            FollowingEnemies += _Change;
        }
    }
}
