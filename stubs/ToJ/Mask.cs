// Stands in for the alpha-mask asset's ToJ.Mask component, written from what Game.MaskWrapper uses: the mask
// settings (world axes the mask texture maps onto, clamping, use of the mask's alpha channel) and the two
// helpers that write a setting into a material. Nothing is rendered here; the values are kept in the
// material.
using UnityEngine;

namespace ToJ
{
    public class Mask : MonoBehaviour
    {
        /// <summary>The pair of world axes the mask texture is laid along (the game uses only X_Y).</summary>
        public enum MappingAxis
        {
            X_Y = 0
        }

        public MappingAxis maskMappingWorldAxis = MappingAxis.X_Y;
        public bool clampAlphaHorizontally;
        public bool clampAlphaVertically;
        public bool useMaskAlphaChannel;

        /// <summary>Stores the axis pair in the material as the float _MaskMappingWorldAxis (its enum value).</summary>
        public void SetMaskMappingAxisInMaterial(MappingAxis mappingAxis, Material material)
        {
            material.SetFloat("_MaskMappingWorldAxis", (float)(int)mappingAxis);
        }

        /// <summary>Stores a switch in the material as a float, 1 for on and 0 for off.</summary>
        public void SetMaskBoolValueInMaterial(string bName, bool value, Material material)
        {
            material.SetFloat(bName, value ? 1f : 0f);
        }
    }
}
