/*
 * Declares the SelectedTaskChanged delegate, whose handlers receive only the sender.
 */
namespace Garletor.MultiTrans.Integration
{
    public delegate void SelectedTaskChanged(object sender);
}
