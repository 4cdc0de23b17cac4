using System;

namespace Syvetix.EFP.DeadlineCalculator
{
    /// <summary>
    /// A tax type in a jurisdiction, such as Withholding in US-IL. Two instances with the same type
    /// and jurisdiction are equal, so the workers can test tj == new TypeJur(...) and the pair can
    /// key a dictionary.
    /// </summary>
    [Serializable()]
    public class TypeJur : IEquatable<TypeJur>
    {
        public string Type;
        public string Jurisdiction;

        public TypeJur()
        {
        }

        public TypeJur(string type, string jurisdiction)
        {
            this.Type = type;
            this.Jurisdiction = jurisdiction;
        }

        public string JurisdictionName
        {
            get
            {
                return Main.GetJurisdictionRowForJurisdictionID(this.Jurisdiction).Name;
            }
        }

        /// <summary>
        /// "US-IL Withholding": jurisdiction, a space, then the type (the form the tracking screens
        /// split again at the first space).
        /// </summary>
        public override string ToString()
        {
            return this.Jurisdiction + " " + this.Type;
        }

        public string ToStringWithJurisdictionName()
        {
            return this.JurisdictionName + " " + this.Type;
        }

        public bool Equals(TypeJur other)
        {
            if (ReferenceEquals(other, null))
                return false;
            return this.Type == other.Type && this.Jurisdiction == other.Jurisdiction;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TypeJur);
        }

        public override int GetHashCode()
        {
            return ((this.Type ?? "").GetHashCode() * 397) ^ (this.Jurisdiction ?? "").GetHashCode();
        }

        public static bool operator ==(TypeJur left, TypeJur right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(TypeJur left, TypeJur right)
        {
            return !(left == right);
        }
    }
}
