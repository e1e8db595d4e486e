/*
 * Binds an Id and a Workout kind; each setter stores its value and raises PropertyChanged for that
 * property.
 */
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class WorkoutTypeModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Values follow declaration order, Running = 0, Skiing = 1, Cycling = 2, so a new instance
        /// starts as Running.
        /// </summary>
        public enum Workout
        {
            Running,
            Skiing,
            Cycling
        }

        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged(()=>Id);
            }
        }

        public Workout WorkoutType
        {
            get => _workoutType;
            set
            {
                _workoutType = value;
                RaisePropertyChanged(()=>WorkoutType);
            }
        }

        private int _id;
        private Workout _workoutType;
    }
}
