using WelreNor.DataType;
using WelreNor.DataType.VG;
using System.Collections.Generic;

namespace WelreNor.Msgs
{
    /// <summary>
    /// Carries one whiteboard action for the given classroom.
    /// </summary>
    public class MClassroom_VGAction:MClassroom_SessionBase
    {
        public VGActionBase VGAction;

        public MClassroom_VGAction(long classroomID, VGActionBase vgAction, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VGAction, sendTo)
        {
            VGAction = vgAction;
        }

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }

    /// <summary>
    /// Adds one drawing item to the classroom's whiteboard.
    /// </summary>
    public class MClassroom_VG_Add : MClassroom_SessionBase
    {
        public VGIBase VGItem;

        public MClassroom_VG_Add(long classroomID, VGIBase vgItem, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VG_Add, sendTo)
        {
            this.VGItem = vgItem;
        }

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }

    /// <summary>
    /// Replaces one whiteboard item with the one given.
    /// </summary>
    public class MClassroom_VG_Replace : MClassroom_SessionBase
    {
        public VGIBase VGItem;

        public MClassroom_VG_Replace(long classroomID, VGIBase vgItem, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VG_Replace, sendTo)
        {
            this.VGItem = vgItem;
        }

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }

    /// <summary>
    /// Removes whiteboard items by their short IDs, so a single message can delete several items.
    /// </summary>
    public class MClassroom_VG_Remove : MClassroom_SessionBase
    {
        /// <summary>
        /// Item IDs are shorts, which caps them at 32767.
        /// </summary>
        public List<short> VGItemIDs;

        public MClassroom_VG_Remove(long classroomID, List<short> vgItemIDs, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VG_Remove, sendTo)
        {
            this.VGItemIDs = vgItemIDs;
        }

        public virtual Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            return data;
        }
    }
}
