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

        public MClassroom_VGAction(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                VGAction.WriteToNetworkPackage(data);
            }
            else
            {
                VGAction = VGActionBase.ReadFromNetworkPackage2(data);
            }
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

        public MClassroom_VG_Add(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                VGItem.WriteToNetworkPackage(data);
            }
            else
            {
                VGItem = VGIBase.ReadFromNetworkPackage2(data);
            }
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

        public MClassroom_VG_Replace(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                VGItem.WriteToNetworkPackage(data);
            }
            else
            {
                VGItem = VGIBase.ReadFromNetworkPackage2(data);
            }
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

        public MClassroom_VG_Remove(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            data.IO(ref VGItemIDs, io);
            return data;
        }
    }

    /// <summary>
    /// Modifies one whiteboard item (the item carries its new state).
    /// </summary>
    public class MClassroom_VG_Modify : MClassroom_SessionBase
    {
        public VGIBase VGItem;

        public MClassroom_VG_Modify(long classroomID, VGIBase vgItem, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VG_Modify, sendTo)
        {
            this.VGItem = vgItem;
        }

        public MClassroom_VG_Modify(Data data)
            : base(data)
        {
        }

        public override Data DataIO(Data data, IOMode io)
        {
            base.DataIO(data, io);
            if (io == IOMode.WriteIntoData)
            {
                VGItem.WriteToNetworkPackage(data);
            }
            else
            {
                VGItem = VGIBase.ReadFromNetworkPackage2(data);
            }
            return data;
        }
    }

    /// <summary>
    /// Clears the classroom's whiteboard.
    /// </summary>
    public class MClassroom_VG_Clear : MClassroom_SessionBase
    {
        public MClassroom_VG_Clear(long classroomID, string sendTo)
            : base(classroomID, (int)MsgNames.Classroom_VG_Clear, sendTo)
        {
        }

        public MClassroom_VG_Clear(Data data)
            : base(data)
        {
        }
    }
}
