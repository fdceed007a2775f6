/*
 * Supplies a carousel with a fixed list of twelve image entries and tracks which one is showing,
 * raising INotifyPropertyChanged events so bound views stay in step. The constructor fills Itens
 * once, and the insertion order is the carousel's page order. Position is the only notifying
 * property; it goes through SetProperty, which skips assignments that would not change the value.
 * Every entry has an empty title and detail, so the image filename is the only thing that tells
 * entries apart.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using galbero.Model;
using Xamarin.Forms;

namespace galbero.ViewModel
{
    public class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by OnPropertyChanged; it stays null until a binding or handler subscribes, which
        /// is why the invoke uses the null-conditional operator.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName lets a property setter call this with no argument and still report its
        /// own name, so renaming a property keeps notifications correct.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String propertyName = null)
        {
            PropertyChanged?.Invoke(this,
            new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns true only when the value really changed, so callers can chain extra work on it;
        /// for example, setting Position from 2 to 2 returns false and raises no event.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value,
[CallerMemberName] String propertyName = null)
        {


            // The default comparer compares ints by value and reference types by their Equals
            // override, so an equal but distinct object also counts as unchanged.
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Get-only and never replaced, so the property itself needs no notification; the
        /// ObservableCollection reports its own Add calls to the carousel.
        /// </summary>
        public ObservableCollection<CarouselItem> Itens { get; }
        int _position;
        public int Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        /// <summary>
        /// Index 0 is q10b.png, index 5 is q12b.png and index 11 is q9b.png, so Position 0 shows
        /// q10b.png; reordering these blocks changes which image each position shows.
        /// </summary>
        public MainViewModel()
        {
            Itens = new ObservableCollection<CarouselItem>();

            CarouselItem item = 
                new CarouselItem
                {
                    Titulo = "",
                    Detalhe = "",
                    Imagem = "q10b.png",
                };
            Itens.Add(item);

            // Reusing the variable is fine because each block assigns a new object before Add, so
            // no two entries share an instance.
            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q1b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q2b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q3b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q4b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q12b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q11b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q5b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q6b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q7b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q8b.png",
            };
            Itens.Add(item);

            item = new CarouselItem
            {
                Titulo = "",
                Detalhe = "",
                Imagem = "q9b.png",
            };
            Itens.Add(item);
        }
    }
}
