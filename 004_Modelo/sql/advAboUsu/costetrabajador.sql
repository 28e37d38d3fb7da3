-- advAboUsu: the cost rates of each worker (icodcli) by rate kind; id is the identity.
CREATE TABLE [dbo].[costetrabajador] (
    [icodcli] int NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [idTipoTarifa] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    [tarifa] float NULL,
    CONSTRAINT [PK_costetrabajador] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
