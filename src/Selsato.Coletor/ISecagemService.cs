/*
 * Declares the service contract for Secagem records keyed by int. It has farm and date finders,
 * plus an insert and a validation that both take motivoSecagem and return bool.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface ISecagemService : IDataService<int, Secagem>, IServicePull<int, Secagem>, IServicePush<int, Secagem>
    {
        IList<Secagem> FindAllByFazenda(int idFaz);
        IList<Secagem> FindAllByFazendaAndData(int idFaz, DateTime dataAplic);
        bool insereSecagem(int idFaz, String numero, String brincoEletr, DateTime dataSecagem, String motivoSecagem);
        bool validaDadosSecagem(int idFaz, String numero, DateTime dataSecagem, int idSecagem, String motivoSecagem);
    }
}
