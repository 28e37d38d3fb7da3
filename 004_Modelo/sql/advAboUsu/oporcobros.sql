-- advAboUsu: the planned collections of an opportunity (icodopor; icodcliopor, dfechaopor, lineaopor point to its oporcli row): date, amount and whether accepted; id is the identity.
CREATE TABLE [dbo].[oporcobros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NULL,
    [icodcliopor] int NULL,
    [dfechaopor] datetime NULL,
    [lineaopor] int NULL,
    [dfecha] datetime NULL,
    [importe] float NULL,
    [aceptada] smallint NULL,
    CONSTRAINT [PK_oporcobros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
