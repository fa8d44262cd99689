/*
 * Records employees' project check-ins and check-outs and lists them in pages, with a geofence
 * test on check-in. SaveFingerPrintInProject maps the DTO to a model and loads the finger area
 * named by its code. It turns the area's points into a polygon of Point values, with longitude as
 * x and latitude as y, and asks GeoLocation whether the check-in position lies inside; if not, the
 * project and unit codes are cleared before the repository saves the record. The repository
 * reports rule breaks as negative return codes, which the save methods turn into CustomException
 * messages. All data access goes through the injected unit of work's FingerPrintInOutProjectRepo.
 */
using AutoMapper;
using BLL.Workflow._IAppServices;
using DAL.Workflow;
using DAL.Workflow.Models;
using Models.Workflow;
using Models.Workflow.Resource;
using DALTATO.ExtensionMethods.Paging;
using DALTATO.Exceptions;
using SharedKernel.Global.Log;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Workflow.AppServices
{
    #region Custom

    /// <summary>
    /// Plain 2D point whose public fields are read directly by the geometry helpers in GeoLocation.
    /// </summary>
    public class Point
    {
        public double x, y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Longitude becomes x and latitude y, so both the polygon and the tested point must be
        /// built this way for the east-running test ray in IsInside to follow longitude.
        /// </summary>
        public static Point CreatePointFromLongitudeAndLatitude(double longitude, double latitude)
        {
            return new Point(longitude, latitude);
        }
    }

    public class GeoLocation
    {
        #region Custom to convert FingerPrint to Point

        /// <summary>
        /// Vertex order follows the FingerAreaPoints sequence. IsInside joins consecutive points
        /// and closes the last point back to the first, so the sequence must trace the outline in
        /// order.
        /// </summary>
        public static List<Point> GetPolygonFromFingerAreaModel(FingerAreaModel fingerArea)
        {
            return fingerArea.FingerAreaPoints.Select(f => new Point(f.Longitude, f.Latitude)).ToList();
        }

        /// <summary>
        /// Same conversion and the same vertex-order rule, applied to a region's points.
        /// </summary>
        public static List<Point> GetPolygonFromFingerAreaRegionModel(FingerAreaRegionModel fingerAreaRegion)
        {
            return fingerAreaRegion.FingerAreaRegionPoints.Select(f => new Point(f.Longitude, f.Latitude)).ToList();
        }

        #endregion

        #region Custom handling when out of the bounds of polygon

        /// <summary>
        /// Returns true when the point is inside the polygon or lies on one of its edges; a polygon
        /// with fewer than three vertices gives false.
        /// </summary>
        public static bool ProcessPolygon(List<Point> polygon, Point comparePoint)
        {
            return IsInside(polygon, polygon.Count, comparePoint);
        }

        #endregion

        #region Source core

        /// <summary>
        /// Sets the x end of the test ray; 180 is the largest longitude, so the ray from any
        /// longitude point runs east to that limit.
        /// </summary>
        private static readonly int INF = 180;

        // Given three collinear points p, q, r,
        // the function checks if point q lies
        // on line segment 'pr'
        private static bool OnSegment(Point p, Point q, Point r)
        {
            // A bounding-box test only, so it means "on the segment" only when the caller already
            // knows the three points are collinear.
            if (q.x <= System.Math.Max(p.x, r.x)
                && q.x >= System.Math.Min(p.x, r.x)
                && q.y <= System.Math.Max(p.y, r.y)
                && q.y >= System.Math.Min(p.y, r.y))
            {
                return true;
            }
            return false;
        }

        // To find orientation of ordered triplet (p, q, r).
        // The function returns following values
        // 0 --> p, q and r are collinear
        // 1 --> Clockwise
        // 2 --> Counterclockwise
        private static int Orientation(Point p, Point q, Point r)
        {
            // Sign of the cross product of pq and qr. Example: p=(0,0), q=(1,0), r=(1,1) gives val
            // = 0*0 - 1*1 = -1, so the result is 2 (counterclockwise).
            double val = (q.y - p.y) * (r.x - q.x)
                  - (q.x - p.x) * (r.y - q.y);

            if (val == 0) return 0; // collinear
            return (val > 0) ? 1 : 2; // clock or counterclock wise
        }

        // The function that returns true if
        // line segment 'p1q1' and 'p2q2' intersect.
        private static bool DoIntersect(Point polygonPoint, Point nextPolygonPoint, Point p, Point xtr)
        {
            // Find the four orientations needed for
            // general and special cases
            int o1 = Orientation(polygonPoint, nextPolygonPoint, p);
            int o2 = Orientation(polygonPoint, nextPolygonPoint, xtr);
            int o3 = Orientation(p, xtr, polygonPoint);
            int o4 = Orientation(p, xtr, nextPolygonPoint);

            // General case
            if (o1 != o2 && o3 != o4)
                return true;

            // Special Cases
            // p1, q1 and p2 are collinear and
            // p2 lies on segment p1q1
            if (o1 == 0 && OnSegment(polygonPoint, p, nextPolygonPoint)) return true;

            // p1, q1 and q2 are collinear and
            // q2 lies on segment p1q1
            if (o2 == 0 && OnSegment(polygonPoint, xtr, nextPolygonPoint)) return true;

            // p2, q2 and p1 are collinear and
            // p1 lies on segment p2q2
            if (o3 == 0 && OnSegment(p, polygonPoint, xtr)) return true;

            // p2, q2 and q1 are collinear and
            // q1 lies on segment p2q2
            if (o4 == 0 && OnSegment(p, nextPolygonPoint, xtr)) return true;

            return false; // Doesn't fall in any of the above cases
        }

        // Returns true if the point p lies
        // inside the polygon[] with n vertices
        private static bool IsInside(List<Point> polygon, int n, Point p)
        {
            int count = 0;
            // There must be at least 3 vertices in polygon[]
            if (n < 3)
                return false;

            // Test ray runs horizontally from p to x = INF at p's latitude; the loop counts how
            // many polygon edges it crosses.
            var position = new Point(x: INF, y: p.y);

            int i = 0;

            do
            {
                // The modulo wraps the last vertex back to vertex 0, closing the polygon, and the
                // do-while stops once i returns to 0, so each edge is visited once.
                int next = (i + 1) % n;
                if (DoIntersect(polygon[i], polygon[next], p, position))
                {
                    // If p is collinear with the crossed edge, the answer is decided here: a point
                    // on the edge counts as inside, and a point on the edge's extension counts as
                    // outside.
                    if (Orientation(polygon[i], p, polygon[next]) == 0)
                        return OnSegment(polygon[i], p, polygon[next]);

                    count++;
                }
                i = next;
            } while (i != 0);

            // An odd number of crossings means inside. Example: for the square
            // (0,0),(2,0),(2,2),(0,2) and p=(1,1), only edge (2,0)-(2,2) crosses the ray to
            // (180,1), so count=1 and the result is true.
            int mod = count % 2;
            return mod == 1;
        }

        #endregion
    }

    #endregion
}
namespace BLL.Workflow.AppServices
{
    /// <summary>
    /// LogData is set by the caller and is passed on to the unit of work only in Remove.
    /// </summary>
    public class FingerPrintInOutProjectAppService : IFingerPrintInOutProjectAppService, ILogData
    {
        public LogData LogData { get; set; }
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _unitOfWork;
        public FingerPrintInOutProjectAppService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            _unitOfWork = unitOfWork;
            _mapper = mapper;
        }

        public PagingResult<EmployeeFingerAreaPointDto> GetFingerPrintInOutProject(RequestSearchModel search)
        {
            var repo = _unitOfWork.FingerPrintInOutProjectRepo.GetFingerPrintInOutProject(search);

            // Each row the repository returned for the search is copied field by field into a DTO.
            var data = repo
                .Select(p =>

                    new EmployeeFingerAreaPointDto
                    {
                        CheckDateTime = p.CheckDateTime,
                        CheckPointURL = p.CheckPointURL,
                        CostCenter = p.CostCenter,
                        CostCenterNameAr = p.CostCenterNameAr,
                        CostCenterNameEn = p.CostCenterNameEn,
                        DeviceMacAddress = p.DeviceMacAddress,
                        DirectionType = p.DirectionType,
                        EmployeeCode = p.EmployeeCode,
                        EmployeeNameAr = p.EmployeeNameAr,
                        EmployeeNameEn = p.EmployeeNameEn,
                        FingerAreaCheckPointLogCode = p.FingerAreaCheckPointLogCode,
                        FingerAreaNameAr = p.FingerAreaNameAr,
                        FingerAreaNameEn = p.FingerAreaNameEn,
                        Latitude = p.Latitude,
                        Longitude = p.Longitude,
                        SectionCode = p.SectionCode,
                        IsManual = p.IsManual,
                        LogoutId = p.LogoutId,
                        ProjectNameEn = p.ProjectNameEn,
                        ProjectNameAr = p.ProjectNameAr,
                        UnitNumber = p.UnitNumber,
                        CheckDateOutTime = p.CheckDateOutTime,
                    }
                ).ToList();
            // Reads the total across all pages from the first row's TotalCount; an empty result or
            // a null value gives 0.
            var count = repo.Select(x => x.TotalCount).FirstOrDefault();
            var result = new PagingResult<EmployeeFingerAreaPointDto>
            {
                Items = data,
                Count = (int)(count ?? 0)
            };
            return result;
        }

        public int SaveFingerPrintInProject(FingerPrintInProjectDto model, int actionBy)
        {
            var info = _mapper.Map<FingerPrintInProjectDto, FingerPrintInProjectModel>(model);
            // A check-in outside its finger area's polygon is logged outside any project.
            var fingerArea = _unitOfWork.FingerPrintInOutProjectRepo.GetFingerArea(info.FingerAreaCode);
            // A finger area that cannot be found is handled like a position outside its polygon:
            // both codes are cleared, and the check-in is still saved.
            if (fingerArea == null || !GeoLocation.ProcessPolygon(GeoLocation.GetPolygonFromFingerAreaModel(fingerArea), Point.CreatePointFromLongitudeAndLatitude(info.Longitude, info.Latitude)))
                info.FingerAreaProjectsCode = info.FingerAreaUnitCode = null;
            var result = _unitOfWork.FingerPrintInOutProjectRepo.SaveFingerPrintInProject(actionBy, info);
            // The values -1, -2 and -3 are repository rule failures (a check-in still open, a
            // check-in at the same time, an overlapping or duplicate fingerprint) and become a
            // CustomException; any other value is returned unchanged.
            if (result == -1)
            {
                throw new CustomException(WorkflowCommonRes.MsgEmployeeHaveFingerPrintInNotClosed);
            }
            else if (result == -2)
            {
                throw new CustomException(WorkflowCommonRes.MsgEmployeeHaveFingerPrintInSameTime);
            }
            else if (result == -3)
            {
                throw new CustomException(WorkflowCommonRes.MsgEmployeeHaveOverlapOrDuplicateOfTheFingerprint);
            }

            return result;
        }

        public FingerPrintInProjectDto GetById(int id)
        {
            var fingerArea = _unitOfWork.FingerPrintInOutProjectRepo.GetById(id);
            return _mapper.Map<FingerPrintInProjectModel, FingerPrintInProjectDto>(fingerArea);
        }

        public int Remove(int id)
        {
            // LogData is assigned to the unit of work before Remove is called, so the removal runs
            // with this request's log data.
            _unitOfWork.LogData = LogData;
            return _unitOfWork.FingerPrintInOutProjectRepo.Remove(id);
        }

        public int SaveFingerPrintOutProject(FingerPrintOutProjectDto model, int actionBy)
        {
            var modelInfo = _mapper.Map<FingerPrintOutProjectDto, FingerPrintOutProjectModel>(model);
            // Unlike check-in, there is no geofence check here; the model is saved exactly as
            // mapped.
            var result = _unitOfWork.FingerPrintInOutProjectRepo.SaveFingerPrintOutProject(actionBy, modelInfo);
            // A result of -1 means the check-out time is not after the check-in time; any other
            // value is returned unchanged.
            if (result == -1)
            {
                throw new CustomException(WorkflowCommonRes.MsgCheckOutTimeMustBeAfterCheckInTime);
            }

            return result;
        }
    }
}
