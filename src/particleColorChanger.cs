using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the gradients show in the Scene view without entering play mode.
/// </summary>
[ExecuteInEditMode]
public class particleColorChanger : MonoBehaviour {

    [System.Serializable]
    public class colorChange
    {
        public string Name; //Just to keep overview
        public ParticleSystem[] colored_ParticleSystem; //Put all the same colored particle effects in here
        public Gradient customer_Gradient; //The special gradient to change to for this certain color
    }

    public colorChange[] colorChangeList;

    void Update()
    {
        //Loop the "Color List" set up in the inspector
        for (int i = 0; i < colorChangeList.Length; i++)
        {
            //Loop the for this "color" defined particle systems array so we can integrate multiple already colored particle systems for more control
            for (int u = 0; u < colorChangeList[i].colored_ParticleSystem.Length; u++)
            {
                // The module is a struct handle, so setting color through this copy still changes
                // the particle system.
                ParticleSystem.ColorOverLifetimeModule _colorModule = colorChangeList[i].colored_ParticleSystem[u].colorOverLifetime;
                // Reapplied every frame, so gradient edits show at once and override colors set
                // elsewhere.
                _colorModule.color = colorChangeList[i].customer_Gradient;
            }
        }
    }
}
