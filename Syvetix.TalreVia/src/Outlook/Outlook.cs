namespace Outlook {
    using System;
    
    
    /// <summary>
    ///The type of an Outlook item.
    ///</summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("00062fff-0000-0000-c000-000000000046", "Outlook.OlItemType")]
    public enum OlItemType {
        
        /// <summary>
        ///A MailItem.
        ///</summary>
        olMailItem = 0,
        
        /// <summary>
        ///An AppointmentItem.
        ///</summary>
        olAppointmentItem = 1,
        
        /// <summary>
        ///A ContactItem.
        ///</summary>
        olContactItem = 2,
        
        /// <summary>
        ///A TaskItem.
        ///</summary>
        olTaskItem = 3,
        
        /// <summary>
        ///A JournalItem.
        ///</summary>
        olJournalItem = 4,
        
        /// <summary>
        ///A NoteItem.
        ///</summary>
        olNoteItem = 5,
        
        /// <summary>
        ///A PostItem.
        ///</summary>
        olPostItem = 6,
        
        /// <summary>
        ///A DistributionList.
        ///</summary>
        olDistributionListItem = 7,
    }
    
    /// <summary>
    ///AppointmentItem object
    ///</summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063033-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface _AppointmentItem {
        
        /// <summary>
        ///Specifies the notes for the AppointmentItem. [AppointmentItem.Body Property]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(37120)]
        string Body {
            // The getter, setter and property all carry the same DispId, 37120; late-bound calls
            // are routed by this number, so changing any one of the three breaks access to the
            // notes.
            [System.Runtime.InteropServices.DispIdAttribute(37120)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter marshals the text as a BSTR and passes it in only, so Outlook gets a copy
            // and never writes back through it.
            [System.Runtime.InteropServices.DispIdAttribute(37120)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        ///Specifies the subject of the AppointmentItem. [AppointmentItem.Subject Property]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        string Subject {
            // Subject uses DispId 55 on the property, the getter and the setter alike; the three
            // must stay equal for calls to reach the same member.
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        ///Saves changes to the Outlook item. [AppointmentItem.Save Method]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(61512)]
        void Save();
        
        /// <summary>
        ///Specifies the number of minutes before the AppointmentItem's start when a reminder should be fired. [AppointmentItem.ReminderMinutesBeforeStart Property]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(34049)]
        int ReminderMinutesBeforeStart {
            // ReminderMinutesBeforeStart counts back from Start, so a value of 15 fires the
            // reminder 15 minutes before the appointment begins.
            [System.Runtime.InteropServices.DispIdAttribute(34049)]
            get;
            // The In attribute marks the value as passed one way only, matching the other setters
            // in this interface.
            [System.Runtime.InteropServices.DispIdAttribute(34049)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        ///Determines if the Outlook item has a reminder set. [AppointmentItem.ReminderSet Property]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(34051)]
        bool ReminderSet {
            // Setting ReminderSet to false suppresses the reminder, whatever
            // ReminderMinutesBeforeStart holds.
            [System.Runtime.InteropServices.DispIdAttribute(34051)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34051)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        ///Specifies the starting date and time for the AppointmentItem. [AppointmentItem.Start Property]
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(33293)]
        System.DateTime Start {
            // Start is marshalled as a System.DateTime through COM; the reminder time is measured
            // back from it.
            [System.Runtime.InteropServices.DispIdAttribute(33293)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33293)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
