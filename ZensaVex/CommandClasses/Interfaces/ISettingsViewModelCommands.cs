/*
 * Settings contract: save and reset commands and an async fetch that returns a Settings entity.
 */
using System.Windows.Input;
using Connect.Models.Entities;

namespace ZensaVex.CommandClasses.Interfaces;

public interface ISettingsViewModelCommands : IBaseViewModelCommands
{
    ICommand SaveCommand { get; set; }
    ICommand ResetCommand { get; set; }

    Task<Settings> GetAsync();
}
