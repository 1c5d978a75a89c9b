/*
 * Serializable named variable holding bool, float and string values, alongside hidden int indexes
 * and fixed arrays of type names and comparison operators.
 */
using System;
using UnityEngine;

namespace TalneNor
{
    [Serializable]
    public class PrefabObjectVariable
    {
        public string name;

        public float valueFloat;
        public string valueString;
        public bool valueBool;

        [HideInInspector] public int valueIndex;
        [HideInInspector] public int valueFloatOptionIndex;
        [HideInInspector] public int valueStringOptionIndex;

        [HideInInspector]
        public string[] variableValueTypes = new string[]
        {
            "bool", "float", "string"
        };

        [HideInInspector]
        public string[] valueFloatOptions = new string[]
        {
            "<", "<=", "==", ">=", ">", "!"
        };

        [HideInInspector]
        public string[] valueStringOptions = new string[]
        {
            "==", "!="
        };

        /// <summary>
        /// Only the name is set here; the other value fields keep their defaults, with valueString
        /// left null.
        /// </summary>
        public PrefabObjectVariable(string newVariableName)
        {
            name = newVariableName;
        }
    }
}
