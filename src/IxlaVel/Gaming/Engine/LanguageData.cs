/*
 * Holds one language's code, message, font, text colour and font material; construction and
 * SetDefault empty the code and message and assign a new Font.
 */
using UnityEngine;

namespace IxlaVel.Gaming.Engine
{
    public class LanguageData
    {
        public string Code;
        public string Message;
        public Font LanguageFont;
        public Color Forecolor;
        Material fontMaterial;

        public LanguageData()
        {
            SetDefault();
        }

        public Material FontMaterial
        {
            get
            {
                return fontMaterial;
            }
            set
            {
                // Stores a new Material built from the assigned one rather than the assigned
                // instance itself.
                fontMaterial = new Material(value);
            }
        }

        public void SetDefault()
        {
            Code = string.Empty;
            Message = string.Empty;
            LanguageFont = new Font();
        }
    }
}
