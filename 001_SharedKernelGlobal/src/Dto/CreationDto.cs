/*
 * Holds a non-nullable creation stamp, with a factory that builds a new one and FillProperties,
 * which writes into an existing object. CreationHijriDto adds the Hijri form of the creation date.
 */
using SharedKernel.Global.Helper;
using System;

namespace SharedKernel.Global.Dto
{
    public class CreationDto
    {
        public int CreatedBy { get; set; }

        public DateTime CreationDate { get; set; }

        public static CreationDto CreateFactory(int actionBy, DateTime actionDate)
        {
            return new CreationDto()
                       {
                           CreatedBy = actionBy,
                           CreationDate = actionDate
                       };
        }

        public virtual void FillProperties(int actionBy, DateTime actionDate)
        {
            CreatedBy = actionBy;
            CreationDate = actionDate;
        }

    }
    public class CreationHijriDto : CreationDto
    {
        public string CreationDateHijri { get; set; }
        public string ModificationDateHijri { get; set; }
        /// <summary>
        /// Hides the base factory, so only calls that name CreationHijriDto fill CreationDateHijri.
        /// </summary>
        public new static CreationHijriDto CreateFactory(int actionBy, DateTime actionDate)
        {
            return new CreationHijriDto()
            {
                CreatedBy = actionBy,
                CreationDate = actionDate,
                CreationDateHijri = actionDate.ConvertDateToHijri()
            };
        }
        /// <summary>
        /// The base call sets the user and date first. The Hijri text is then converted from the
        /// same actionDate, with no client-time conversion, so the two forms match.
        /// </summary>
        public override void FillProperties(int actionBy, DateTime actionDate)
        {
            base.FillProperties(actionBy, actionDate);
            this.CreationDateHijri = actionDate.ConvertDateToHijri();
        }
    }
}
