/*
 * Caches courses in memory by ID. Set adds or replaces a course, Get returns null for an unknown
 * ID, and GetCourseTable builds a new table by scanning every cached course for one classroom.
 */
using System.Collections.Generic;
using WelreNor.DataType.NetEdu;

namespace WelreNor.DataMgr
{
    public static class CourseMgr
    {
        /// <summary>
        /// Keyed by Course.ID; a later Set with the same ID replaces the earlier course.
        /// </summary>
        private static Dictionary<long, Course> _courses = new Dictionary<long, Course>();

        public static Course Get(long courseID)
        {
            if (_courses.ContainsKey(courseID))
            {
                return _courses[courseID];
            }
            return null;
        }

        public static void Set(Course course)
        {
            _courses[course.ID] = course;
        }

        public static void Set(List<Course> courses)
        {
            foreach (var course in courses)
            {
                _courses[course.ID] = course;
            }
        }

        public static CourseTable GetCourseTable(long classroomID)
        {
            var courseTable = new CourseTable();

            // Linear scan in the dictionary's enumeration order; a classroom with no courses
            // yields an empty table.
            foreach (var course in _courses.Values)
            {
                if (course.ClassroomId == classroomID)
                {
                    courseTable.Items.Add(course);
                }
            }

            return courseTable;
        }

        public static void Remove(List<long> courseIDs)
        {
            foreach (var courseID in courseIDs)
            {
                // IDs that are not in the cache are ignored.
                _courses.Remove(courseID);
            }
        }
    }
}
