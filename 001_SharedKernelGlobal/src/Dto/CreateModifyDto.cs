/*
 * Keeps four audit stamps (who created, when, who modified, when) and offers several ways to fill
 * them. Factories build a fresh object, and FillProperties writes into the current object after
 * passing the date through DateUtilities.GetClientDateTime for a branch. The FillAuditProperty
 * overloads either copy stamps between two objects or build them from a date and user code, and
 * they share the private FillCreate/FillModify helpers that do the actual assignments.
 * CreateModifyHijriDto adds Hijri strings derived from the same dates.
 */
using System;
using System.Collections.Generic;
using SharedKernel.Global.Helper;

namespace SharedKernel.Global.Dto
{
    public class CreateModifyDto
    {
        /// <summary>
        /// Both properties are still null when the constructor runs, so every new instance starts
        /// with CreatedBy 0 and CreationDate DateTime.MinValue. Object initializers run afterwards
        /// and overwrite these values. For example, CreateFactory with ModificationProperties
        /// yields CreatedBy 0, CreationDate MinValue and the given modification stamp.
        /// </summary>
        public CreateModifyDto()
        {
            CreatedBy = CreatedBy ?? 0;
            CreationDate = CreationDate ?? default(DateTime);
        }
        #region Properties
        public int? CreatedBy { get; set; }

        public DateTime? CreationDate { get; set; }


        public int? ModifiedBy { get; set; }

        public DateTime? ModificationDate { get; set; }
        #endregion

        #region Static Methods And Virtuals

        /// <summary>
        /// Stores actionDate as given with no branch conversion, unlike FillProperties.
        /// AllProperties fills both the creation and the modification stamp.
        /// </summary>
        public static CreateModifyDto CreateFactory(int actionBy, DateTime actionDate, FillOptions fillOption)
        {
            switch (fillOption)
            {
                case FillOptions.CreationProperties:
                    return new CreateModifyDto()
                    {
                        CreatedBy = actionBy,
                        CreationDate = actionDate
                    };
                case FillOptions.ModificationProperties:
                    return new CreateModifyDto()
                    {
                        ModifiedBy = actionBy,
                        ModificationDate = actionDate
                    };
                case FillOptions.AllProperties:
                    return new CreateModifyDto()
                    {
                        CreatedBy = actionBy,
                        CreationDate = actionDate,
                        ModifiedBy = actionBy,
                        ModificationDate = actionDate
                    };
                // Any option outside the listed cases gets an object carrying only the constructor
                // defaults.
                default:
                    return new CreateModifyDto();
            }
        }

        /// <summary>
        /// Virtual method to fill properties
        /// Each class override method will implement dates according to client dates
        /// </summary>
        public virtual void FillProperties(int actionBy, DateTime actionDate, BranchModel branch, FillOptions fillOption)
        {
            // Unlike CreateFactory, this stores whatever GetClientDateTime returns for the date
            // and branch, and it changes this instance instead of returning a new one.
            switch (fillOption)
            {
                case FillOptions.CreationProperties:
                    CreatedBy = actionBy;
                    CreationDate = DateUtilities.GetClientDateTime(actionDate, branch);
                    return;
                case FillOptions.ModificationProperties:
                    ModifiedBy = actionBy;
                    ModificationDate = DateUtilities.GetClientDateTime(actionDate, branch);
                    return;

            }
        }

        /// <summary>
        /// Copies the chosen stamps from source into destination and returns that same destination
        /// object. AllProperties copies the creation stamp, then the modification stamp, and an
        /// unlisted option returns destination untouched.
        /// </summary>
        public static CreateModifyDto FillAuditProperty(CreateModifyDto source, CreateModifyDto destination, FillOptions fillOptions)
        {
            switch (fillOptions)
            {
                case FillOptions.CreationProperties:
                    destination = FillCreateProperties(source, destination);
                    break;
                case FillOptions.ModificationProperties:
                    destination = FillModifyProperties(source, destination);
                    break;
                case FillOptions.AllProperties:
                    destination = FillCreateProperties(source, destination);
                    destination = FillModifyProperties(source, destination);
                    break;
            }

            return destination;
        }

        /// <summary>
        /// Builds a new object. CreationProperties or ModificationProperties stamps date and
        /// userCode on one side and leaves the other side's fields at constructor defaults or null.
        /// AllProperties keeps the creation stamp from createDto and puts date and userCode only on
        /// the modification side. createDto is read only in that case, and GetValueOrDefault turns
        /// its null CreatedBy or CreationDate into 0 or DateTime.MinValue.
        /// </summary>
        public static CreateModifyDto FillAuditProperty(DateTime date, int userCode, FillOptions fillOptions, CreateModifyDto createDto)
        {
            var obj = new CreateModifyDto();

            switch (fillOptions)
            {
                case FillOptions.CreationProperties:
                    obj = FillCreateProperties(date, userCode);
                    break;
                case FillOptions.ModificationProperties:
                    obj = FillModifyProperties(date, userCode);
                    break;
                case FillOptions.AllProperties:
                    obj = FillCreateProperties(createDto.CreationDate.GetValueOrDefault(),
                        createDto.CreatedBy.GetValueOrDefault());
                    // Passing obj makes the helper add the modification stamp to the creation
                    // stamp already built, instead of starting a new object.
                    obj = FillModifyProperties(date, userCode, obj);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// Works like the overload above, except that AllProperties stamps creation and
        /// modification alike. For example, date D and user 7 give CreatedBy 7, CreationDate D,
        /// ModifiedBy 7 and ModificationDate D.
        /// </summary>
        public static CreateModifyDto FillAuditProperty(DateTime date, int userCode, FillOptions fillOptions)
        {
            var obj = new CreateModifyDto();

            switch (fillOptions)
            {
                case FillOptions.CreationProperties:
                    obj = FillCreateProperties(date, userCode);
                    break;
                case FillOptions.ModificationProperties:
                    obj = FillModifyProperties(date, userCode);
                    break;
                case FillOptions.AllProperties:
                    obj = FillCreateProperties(date, userCode);
                    obj = FillModifyProperties(date, userCode, obj);
                    break;
            }

            return obj;
        }


        /// <summary>
        /// Mutates and returns destination, copying nulls too, so a source without a modification
        /// stamp clears destination's.
        /// </summary>
        private static CreateModifyDto FillModifyProperties(CreateModifyDto source, CreateModifyDto destination)
        {
            destination.ModificationDate = source.ModificationDate;
            destination.ModifiedBy = source.ModifiedBy;

            return destination;
        }
        /// <summary>
        /// With no obj, it returns a new instance whose creation fields hold the constructor
        /// defaults. With obj, it overwrites that object's modification fields and returns it,
        /// which is how AllProperties chains after FillCreateProperties.
        /// </summary>
        private static CreateModifyDto FillModifyProperties(DateTime date, int userCode, CreateModifyDto obj = null)
        {
            if (obj == null)
            {
                return new CreateModifyDto()
                {
                    ModificationDate = date,
                    ModifiedBy = userCode
                };
            }
            else
            {
                obj.ModificationDate = date;
                obj.ModifiedBy = userCode;

                return obj;
            }
        }
        /// <summary>
        /// Copies both creation fields, nulls included, into destination and returns it.
        /// </summary>
        private static CreateModifyDto FillCreateProperties(CreateModifyDto source, CreateModifyDto destination)
        {
            destination.CreationDate = source.CreationDate;
            destination.CreatedBy = source.CreatedBy;

            return destination;
        }
        /// <summary>
        /// Mirrors the modification helper: it returns a new instance when obj is null, or else the
        /// given object with its creation fields overwritten.
        /// </summary>
        private static CreateModifyDto FillCreateProperties(DateTime date, int userCode, CreateModifyDto obj = null)
        {
            if (obj == null)
            {
                return new CreateModifyDto()
                {
                    CreationDate = date,
                    CreatedBy = userCode
                };
            }
            else
            {
                obj.CreationDate = date;
                obj.CreatedBy = userCode;

                return obj;
            }
        }
        #endregion

    }

    /// <summary>
    /// Adds Hijri text for each stamp, produced by DateUtilities.ConvertDateToHijri.
    /// </summary>
    public class CreateModifyHijriDto : CreateModifyDto
    {
        public string CreationDateHijri { get; set; }
        public string ModificationDateHijri { get; set; }

        public override void FillProperties(int actionBy, DateTime actionDate, BranchModel branch, FillOptions fillOption)
        {
            // The base call runs first to set the user and the client date. The Hijri text is then
            // converted from the same GetClientDateTime result, so both forms of the date describe
            // one moment.
            base.FillProperties(actionBy, actionDate, branch, fillOption);
            switch (fillOption)
            {
                case FillOptions.CreationProperties:
                    CreationDateHijri = DateUtilities.ConvertDateToHijri(DateUtilities.GetClientDateTime(actionDate, branch));
                    return;
                case FillOptions.ModificationProperties:
                    ModificationDateHijri = DateUtilities.ConvertDateToHijri(DateUtilities.GetClientDateTime(actionDate, branch));
                    return;
            }
        }
        /// <summary>
        /// Hides the base factory rather than overriding it, so the type named in the call decides
        /// which one runs, and CreateModifyDto.CreateFactory never fills Hijri fields. Here the
        /// Hijri text comes from actionDate as given, matching the stored date.
        /// </summary>
        public new static CreateModifyHijriDto CreateFactory(int actionBy, DateTime actionDate, FillOptions fillOption)
        {
            switch (fillOption)
            {
                case FillOptions.CreationProperties:
                    return new CreateModifyHijriDto()
                    {
                        CreatedBy = actionBy,
                        CreationDate = actionDate,
                        CreationDateHijri = actionDate.ConvertDateToHijri()
                    };
                case FillOptions.ModificationProperties:
                    return new CreateModifyHijriDto()
                    {
                        ModifiedBy = actionBy,
                        ModificationDate = actionDate,
                        ModificationDateHijri = actionDate.ConvertDateToHijri()
                    };
                default:
                    return new CreateModifyHijriDto();
            }
        }
    }
}
