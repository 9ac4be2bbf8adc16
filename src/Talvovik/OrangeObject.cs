/*
 * Keeps a single Unity object alive across scene loads and calls OrangeCoroutine.StartCoroutine
 * from its Update every frame.
 */
using UnityEngine;

namespace Talvovik
{
    public class OrangeObject : MonoBehaviour
    {
        public static readonly string OBJECT_NAME = "HspUnitySdkObject";

        private static int count = 0;
        private int index;

        private static OrangeObject instance = null;

        public static OrangeObject GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            // count only grows, so only the first Awake ever gets index 0; that object becomes the
            // instance, and every later copy destroys itself.
            index = count;
            count++;

            if (index == 0)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }

        void Update()
        {
            CaldaNix.OrangeCoroutine.StartCoroutine();
        }
    }
}
