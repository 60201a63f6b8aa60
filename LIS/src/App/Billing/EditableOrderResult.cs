/*
 * Holds one order result being edited, adding medication, physician and instrument-file lists and
 * list positions to the inherited PatientOrder. Index and SourceIndex raise a change notice on
 * every set, and AllInstrumentFiles is rebuilt from InstrumentFiles on each read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing
{
    class EditableOrderResult : PatientOrder, IPositioned
    {
        private int index;
        private int sourceIndex;
        private List<string> instrumentFiles;
        private List<int> medications;
        private List<int> physicians;

        public EditableOrderResult()
        {
            Medications = new List<int>();
            Physicians = new List<int>();
            // All three lists start empty, so AllInstrumentFiles yields an empty string before any
            // file is added.
            InstrumentFiles = new List<string>();
        }

        public List<int> Medications
        {
            get => medications;
            set => medications = value;
        }
        public List<int> Physicians
        {
            get => physicians;
            set => physicians = value;
        } 
        public List<string> InstrumentFiles
        {
            get => instrumentFiles;
            set
            {
                instrumentFiles = value;
                // Only assigning a new list raises the AllInstrumentFiles notice; adding to or
                // removing from the current list in place raises none.
                OnPropertyChanged(nameof(AllInstrumentFiles));
            }
        }

        public int Index
        {
            get => index;
            set
            {
                index = value;
                OnPropertyChanged(nameof(Index));
            }
        }

        public int SourceIndex
        {
            get => sourceIndex;
            set
            {
                sourceIndex = value;
                OnPropertyChanged(nameof(SourceIndex));
            }
        }
        /// <summary>
        /// Keeps only each file name and joins them with semicolons, e.g. ["runs/a.csv", "b.txt"]
        /// gives "a.csv;b.txt".
        /// </summary>
        public string AllInstrumentFiles => string.Join(";", InstrumentFiles.Select(Path.GetFileName));
    }
}
