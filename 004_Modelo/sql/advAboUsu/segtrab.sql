-- advAboUsu: the workers (clientes of tipobd 1) an action's reminder goes to, by origin, case/client, action key, worker and type; id is the identity.
CREATE TABLE [dbo].[segtrab] (
    [id] int IDENTITY(1,1) NOT NULL,
    [iorigen] int NULL,
    [icodigo] int NULL,
    [iyear] int NULL,
    [linea] int NULL,
    [dfechaact] datetime NULL,
    [icodtrab] int NULL,
    [itipo] int NULL,
    [idRecordatorio] int NULL,
    CONSTRAINT [PK_segtrab] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
