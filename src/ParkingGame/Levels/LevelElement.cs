using System.Collections.Generic;
using UnityEngine;

namespace ParkingGame.Levels
{
    /// <summary>
    /// A piece of a level; a level file's loader hands its parameters in and takes them out as a dictionary.
    /// </summary>
    public class LevelElement : MonoBehaviour
    {
        protected Dictionary<object, object> elementParameters;

        public void LoadElementParameters(Dictionary<object, object> parameters)
        {
            elementParameters = parameters;
            ElementParametersLoaded();
        }

        public Dictionary<object, object> SaveElementParameters()
        {
            ElementParametersSaving();
            return elementParameters;
        }

        protected virtual void ElementParametersSaving()
        {
        }

        protected virtual void ElementParametersLoaded()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }
}
